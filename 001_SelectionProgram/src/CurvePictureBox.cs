using System.Windows.Forms;

/// <summary>
/// The picture box a fan data sheet shows a performance curve image in.
/// </summary>
public class CurvePictureBox : PictureBox
{
}
