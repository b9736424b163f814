/*
 * Declares the fields of a Windows Forms dialog and then builds the dialog. The constructor runs
 * InitializeComponent, gathers numbered TextBox cells into eight-slot arrays so that code can
 * reach each row of cells by index instead of by field name, and starts both collapsible sections
 * closed. Every array, and the Sections pair, is usable only after the constructor has finished,
 * because each is built from fields that InitializeComponent assigns. If any step throws, the
 * finally block disposes the partly built form through the Form base class before the exception
 * reaches the caller. DisposeComponents releases only the components container, and only when that
 * container exists.
 */
using System.ComponentModel;
using System.Windows.Forms;

public partial class AcousticAnalysisDialog : Form {
          
          #region Controles
          /// <summary>
          /// This container owns the designer components that are not controls. It is released
          /// separately in DisposeComponents.
          /// The two CollapsiblePanel sections take this container in their constructors, so it is created
          /// first in InitializeComponent, before either of them.
          /// </summary>
          private IContainer components;
          private Button FirstButton;
          private Button SecondButton;
          private GroupBox HeaderGroup;
          private Label HeaderLabelOne;
          private Label HeaderLabelTwo;
          private Label HeaderLabelThree;
          private Label HeaderLabelFour;
          private GroupBox TitleGroup;
          private TableLayoutPanel TitleLayout;
          private Label TitleLabel;
          private GroupBox LinkGroup;
          private TableLayoutPanel LinkLayout;
          private LinkLabel LinkLabelMain;
          private TextBox LinkTextBox;
          private GroupBox DetailsGroup;
          private TableLayoutPanel DetailsLayout;
          private Panel DetailsPanelOne;
          private Panel DetailsPanelTwo;
          private Panel DetailsPanelThree;
          private GroupBox NotesGroup;
          private TableLayoutPanel NotesLayout;
          /// <summary>
          /// The fields are declared from 8 down to 1, but NotesCells stores them from 1 up to 8.
          /// </summary>
          private TextBox NotesCell8;
          private TextBox NotesCell7;
          private TextBox NotesCell6;
          private TextBox NotesCell5;
          private TextBox NotesCell4;
          private TextBox NotesCell3;
          private TextBox NotesCell2;
          private TextBox NotesCell1;
          private LinkLabel ReferenceLink;
          private Label ReferenceLabel;
          private Panel ReferencePanelOne;
          private Panel ReferencePanelTwo;
          private TableLayoutPanel ReferenceLayout;
          private TextBox ReferenceCell1;
          private TextBox ReferenceCell2;
          private TextBox ReferenceCell3;
          private TextBox ReferenceCell4;
          private TextBox ReferenceCell5;
          private TextBox ReferenceCell6;
          private TextBox ReferenceCell7;
          private TextBox ReferenceCell8;
          private Label ReferenceCaption;
          /// <summary>
          /// Listed first in Sections, and the constructor collapses it along with
          /// SecondarySection.
          /// </summary>
          private CollapsiblePanel PrimarySection;
          private TableLayoutPanel PrimaryLayout;
          private TextBox PrimaryCell1;
          private TextBox PrimaryCell2;
          private TextBox PrimaryCell3;
          private TextBox PrimaryCell4;
          private TextBox PrimaryCell5;
          private TextBox PrimaryCell6;
          private TextBox PrimaryCell7;
          private TextBox PrimaryCell8;
          private ComboBox PrimaryComboOne;
          private Label PrimaryLabelOne;
          private ComboBox PrimaryComboTwo;
          private Label PrimaryLabelTwo;
          private Label PrimaryLabelThree;
          private TableLayoutPanel SecondaryLayout;
          private TextBox SecondaryCell1;
          private TextBox SecondaryCell2;
          private TextBox SecondaryCell3;
          private TextBox SecondaryCell4;
          private TextBox SecondaryCell5;
          private TextBox SecondaryCell6;
          private TextBox SecondaryCell7;
          private TextBox SecondaryCell8;
          /// <summary>
          /// SecondaryCells takes only cells 1 to 8, so this ninth box can be reached only through
          /// its own field.
          /// </summary>
          private TextBox SecondaryCell9;
          private TableLayoutPanel TertiaryLayout;
          private TextBox TertiaryCell1;
          private TextBox TertiaryCell2;
          private TextBox TertiaryCell3;
          private TextBox TertiaryCell4;
          private TextBox TertiaryCell5;
          private TextBox TertiaryCell6;
          private TextBox TertiaryCell7;
          private TextBox TertiaryCell8;
          private Label TertiaryLabelOne;
          private Label TertiaryLabelTwo;
          private Label TertiaryLabelThree;
          private TextBox TertiaryNote;
          private Panel TertiaryPanel;
          private TableLayoutPanel QuaternaryLayout;
          private Label QuaternaryLabel1;
          private Label QuaternaryLabel2;
          private Label QuaternaryLabel3;
          private Label QuaternaryLabel4;
          private Label QuaternaryLabel5;
          private Label QuaternaryLabel6;
          private Label QuaternaryLabel7;
          private Label QuaternaryLabel8;
          private Label QuaternaryLabel9;
          private TableLayoutPanel QuinaryLayout;
          private TextBox QuinaryCell1;
          private TextBox QuinaryCell2;
          private TextBox QuinaryCell3;
          private ComboBox QuinaryCombo;
          /// <summary>
          /// These five boxes, together with QuinaryCell1 to QuinaryCell3, fill the eight slots of
          /// SenaryCells.
          /// </summary>
          private TextBox SenaryCell1;
          private TextBox SenaryCell2;
          private TextBox SenaryCell3;
          private TextBox SenaryCell4;
          private TextBox SenaryCell5;
          private Label SenaryLabel;
          private CollapsiblePanel SecondarySection;
          private TableLayoutPanel SeptenaryLayout;
          private TextBox SeptenaryCell1;
          private TextBox SeptenaryCell2;
          private TextBox SeptenaryCell3;
          private TextBox SeptenaryCell4;
          private TextBox SeptenaryCell5;
          private TextBox SeptenaryCell6;
          private TextBox SeptenaryCell7;
          private TextBox SeptenaryCell8;
          private TableLayoutPanel OctonaryLayout;
          private TextBox OctonaryCell1;
          private TextBox OctonaryCell2;
          private TextBox OctonaryCell3;
          private TextBox OctonaryCell4;
          private TextBox OctonaryCell5;
          private TextBox OctonaryCell6;
          private TextBox OctonaryCell7;
          private TextBox OctonaryCell8;
          private ComboBox OctonaryCombo;
          private Label OctonaryLabelOne;
          private Label OctonaryLabelTwo;
          private TextBox OctonaryNote;
          private Label OctonaryLabelThree;
          private ComboBox OctonaryComboTwo;
          private Label OctonaryLabelFour;
          private Panel OctonaryPanel;
          private TableLayoutPanel NonaryLayout;
          private TextBox NonaryCell1;
          private TextBox NonaryCell2;
          private TextBox NonaryCell3;
          private TextBox NonaryCell4;
          private TextBox NonaryCell5;
          private TextBox NonaryCell6;
          private TextBox NonaryCell7;
          private TextBox NonaryCell8;
          private Label NonaryLabel;
          private Panel NonaryPanel;
          private TableLayoutPanel DenaryLayout;
          private TextBox DenaryCell1;
          private TextBox DenaryCell2;
          private TextBox DenaryCell3;
          private TextBox DenaryCell4;
          private TextBox DenaryCell5;
          private TextBox DenaryCell6;
          private TextBox DenaryCell7;
          private TextBox DenaryCell8;
          private Label DenaryLabel;
          private Panel DenaryPanel;
          private GroupBox DenaryGroup;
          private TableLayoutPanel DuodenaryLayout;
          private TextBox DuodenaryCell1;
          private TextBox DuodenaryCell2;
          private TextBox DuodenaryCell3;
          private TextBox DuodenaryCell4;
          private TextBox DuodenaryCell5;
          private TextBox DuodenaryCell6;
          private TextBox DuodenaryCell7;
          private TextBox DuodenaryCell8;
          /// <summary>
          /// DuodenaryCells takes only cells 1 to 8, so this ninth box can be reached only through
          /// its own field.
          /// </summary>
          private TextBox DuodenaryCell9;
          private ComboBox DuodenaryCombo;
          private Panel DuodenaryPanel;
          private GroupBox TredenaryGroup;
          private TableLayoutPanel TredenaryLayout;
          private TextBox TredenaryCell1;
          private TextBox TredenaryCell2;
          private TextBox TredenaryCell3;
          private TextBox TredenaryCell4;
          private TextBox TredenaryCell5;
          private TextBox TredenaryCell6;
          private TextBox TredenaryCell7;
          private TextBox TredenaryCell8;
          private LinkLabel TredenaryLink;
          private TextBox TredenaryNote;
          private Panel TredenaryPanel;
          private GroupBox QuattuordenaryGroup;
          private TableLayoutPanel QuattuordenaryLayout;
          private TextBox QuattuordenaryCell1;
          private TextBox QuattuordenaryCell2;
          private TextBox QuattuordenaryCell3;
          private TextBox QuattuordenaryCell4;
          private TextBox QuattuordenaryCell5;
          private TextBox QuattuordenaryCell6;
          private TextBox QuattuordenaryCell7;
          private TextBox QuattuordenaryCell8;
          private Label QuattuordenaryLabel;
          private Panel QuattuordenaryPanel;
          private GroupBox QuindenaryGroup;
          private TextBox QuindenaryInput;
          private Label QuindenaryLabelOne;
          private TextBox QuindenaryInputTwo;
          private Label QuindenaryLabelTwo;
          private TextBox QuindenaryInputThree;
          private Label QuindenaryLabelThree;
          private Label QuindenaryLabelFour;
          private Label QuindenaryLabelFive;
          private Label QuindenaryLabelSix;
          private Label QuindenaryLabelSeven;
          private SaveFileDialog ExportDialog;
          private Panel SenaryPanel;
          private GroupBox SenaryGroup;
          private DateTimePicker SenaryDatePicker;
          private TextBox SenaryInput;
          private Label SenaryCaptionOne;
          private Label SenaryCaptionTwo;
          private TextBox SenaryInputTwo;
          private Label SenaryCaptionThree;
          private TextBox SenaryInputThree;
          private Label SenaryCaptionFour;
          private Label SenaryCaptionFive;
          private TextBox SenaryInputFour;
          private Label SenaryCaptionSix;
          private TextBox SenaryInputFive;
          private ToolStrip ToolBar;
          private ToolStripButton ToolBarButtonOne;
          private ToolStripButton ToolBarButtonTwo;
          private ToolStripButton ToolBarButtonThree;
          private ToolStripSeparator ToolBarSeparatorOne;
          private ToolStripButton ToolBarButtonFour;
          private ToolStripSeparator ToolBarSeparatorTwo;
          private ToolStripButton ToolBarButtonFive;
          private Label StatusLabel;
          private OpenFileDialog ImportDialog;

          /// <summary>
          /// Holds PrimarySection at index 0 and SecondarySection at index 1, in the order the
          /// constructor lists them.
          /// </summary>
          private CollapsiblePanel[] Sections;
          /// <summary>
          /// Mixes two groups: the constructor fills it with SenaryCell and QuinaryCell boxes
          /// interleaved, not in numeric order.
          /// </summary>
          private TextBox[] SenaryCells;
          /// <summary>
          /// Like most cell arrays here, this one is filled in descending order, so index 0 holds
          /// cell 8 and index 7 holds cell 1.
          /// </summary>
          private TextBox[] TertiaryCells;
          private TextBox[] SecondaryCells;
          private TextBox[] PrimaryCells;
          private TextBox[] ReferenceCells;
          private TextBox[] NonaryCells;
          private TextBox[] SeptenaryCells;
          private TextBox[] OctonaryCells;
          /// <summary>
          /// Unlike the arrays around it, this one is filled in ascending order, so index i holds
          /// NotesCell(i+1).
          /// </summary>
          private TextBox[] NotesCells;
          private TextBox[] DenaryCells;
          private TextBox[] DuodenaryCells;
          private TextBox[] TredenaryCells;
          private TextBox[] QuattuordenaryCells;

          /// <summary>
          /// It has no initializer and the constructor does not assign it, so it is still null
          /// right after construction. Code that reads it must check it or assign it first.
          /// </summary>
          private AcousticSheet Resources;

          /// <summary>
          /// Public and writable by any caller. The field initializer sets it to false, and nothing
          /// in the constructor changes it.
          /// </summary>
          public bool IsModified = false;
          /// <summary>
          /// Starts at 0 and the constructor leaves it there, so code that reads it before anything
          /// assigns it sees zero.
          /// </summary>
          public double ScaleFactor = 0;
          #endregion

          #region Constructor com inicialização de controles
          /// <summary>
          /// Construction is all-or-nothing. Either every array is built and both sections are
          /// collapsed, or the form is disposed and the exception propagates, so the caller never
          /// receives an instance.
          /// </summary>
          public AcousticAnalysisDialog() {
                    // Stays false until the last step succeeds. The finally block reads it to tell
                    // success from failure, because there is no catch clause to see the exception
                    // itself.
                    bool initialized = false;
                    try {
                    // This call must come first. Until it runs, every control field is null, so
                    // arrays built earlier would hold null entries and SetExpanded would throw.
                    this.InitializeComponent();
                    // The order matters to any code that indexes this array: 0 is PrimarySection
                    // and 1 is SecondarySection.
                    this.Sections = new CollapsiblePanel[] { this.PrimarySection, this.SecondarySection };
                    // Slot map, traced from the initializer: 0 SenaryCell1, 1 QuinaryCell3, 2
                    // QuinaryCell2, 3 QuinaryCell1, 4 SenaryCell3, 5 SenaryCell2, 6 SenaryCell4, 7
                    // SenaryCell5. A loop that writes value k into slot k therefore puts 1 into
                    // QuinaryCell3 and 5 into SenaryCell2.
                    this.SenaryCells = new TextBox[] {
               this.SenaryCell1, this.QuinaryCell3, this.QuinaryCell2, this.QuinaryCell1, this.SenaryCell3, this.SenaryCell2, this.SenaryCell4, this.SenaryCell5
                    };
                    // Reverse order, shared by every array below except NotesCells: slot i holds
                    // cell 8 − i. Writing 10, 20, … 80 into slots 0 to 7 puts 10 into
                    // TertiaryCell8 and 80 into TertiaryCell1.
                    this.TertiaryCells = new TextBox[] {
               this.TertiaryCell8, this.TertiaryCell7, this.TertiaryCell6, this.TertiaryCell5, this.TertiaryCell4, this.TertiaryCell3, this.TertiaryCell2, this.TertiaryCell1
                    };
                    this.SecondaryCells = new TextBox[] {
               this.SecondaryCell8, this.SecondaryCell7, this.SecondaryCell6, this.SecondaryCell5, this.SecondaryCell4, this.SecondaryCell3, this.SecondaryCell2, this.SecondaryCell1
                    };
                    this.PrimaryCells = new TextBox[] {
               this.PrimaryCell8, this.PrimaryCell7, this.PrimaryCell6, this.PrimaryCell5, this.PrimaryCell4, this.PrimaryCell3, this.PrimaryCell2, this.PrimaryCell1
                    };
                    this.ReferenceCells = new TextBox[] {
               this.ReferenceCell8, this.ReferenceCell7, this.ReferenceCell6, this.ReferenceCell5, this.ReferenceCell4, this.ReferenceCell3, this.ReferenceCell2, this.ReferenceCell1
                    };
                    this.SeptenaryCells = new TextBox[] {
               this.SeptenaryCell8, this.SeptenaryCell7, this.SeptenaryCell6, this.SeptenaryCell5, this.SeptenaryCell4, this.SeptenaryCell3, this.SeptenaryCell2, this.SeptenaryCell1
                    };
                    this.OctonaryCells = new TextBox[] {
               this.OctonaryCell8, this.OctonaryCell7, this.OctonaryCell6, this.OctonaryCell5, this.OctonaryCell4, this.OctonaryCell3, this.OctonaryCell2, this.OctonaryCell1
                    };
                    this.NonaryCells = new TextBox[] {
               this.NonaryCell8, this.NonaryCell7, this.NonaryCell6, this.NonaryCell5, this.NonaryCell4, this.NonaryCell3, this.NonaryCell2, this.NonaryCell1
                    };
                    // Ascending order, the only array here built this way, so writing slot 0 fills
                    // NotesCell1.
                    this.NotesCells = new TextBox[] {
               this.NotesCell1, this.NotesCell2, this.NotesCell3, this.NotesCell4, this.NotesCell5, this.NotesCell6, this.NotesCell7, this.NotesCell8
                    };
                    this.DenaryCells = new TextBox[] {
               this.DenaryCell8, this.DenaryCell7, this.DenaryCell6, this.DenaryCell5, this.DenaryCell4, this.DenaryCell3, this.DenaryCell2, this.DenaryCell1
                    };
                    this.DuodenaryCells = new TextBox[] {
               this.DuodenaryCell8, this.DuodenaryCell7, this.DuodenaryCell6, this.DuodenaryCell5, this.DuodenaryCell4, this.DuodenaryCell3, this.DuodenaryCell2, this.DuodenaryCell1
                    };
                    this.TredenaryCells = new TextBox[] {
               this.TredenaryCell8, this.TredenaryCell7, this.TredenaryCell6, this.TredenaryCell5, this.TredenaryCell4, this.TredenaryCell3, this.TredenaryCell2, this.TredenaryCell1
                    };
                    this.QuattuordenaryCells = new TextBox[] {
               this.QuattuordenaryCell8, this.QuattuordenaryCell7, this.QuattuordenaryCell6, this.QuattuordenaryCell5, this.QuattuordenaryCell4, this.QuattuordenaryCell3, this.QuattuordenaryCell2, this.QuattuordenaryCell1
                    };
                    // Runs after InitializeComponent has created both panels. Collapsing them here
                    // means the dialog first appears with both sections closed.
                    this.PrimarySection.SetExpanded(false);
                    this.SecondarySection.SetExpanded(false);
                    // Set as the last statement, so an exception from any earlier line, including
                    // one inside InitializeComponent, leaves it false.
                    initialized = true;
                    } finally {
                              if (!initialized) {
                                        // Disposes the half-built form, including any child
                                        // controls already created, through the Form
                                        // implementation. The exception still propagates after the
                                        // finally block, because nothing catches it.
                                        base.Dispose(true);
                              }
                    }
          }
          #endregion

          /// <summary>
          /// Touches only the components container; the controls held in the fields above are not
          /// disposed here.
          /// </summary>
          private void DisposeComponents() {
                    // components has no initializer, so it is null until InitializeComponent
                    // assigns it. This check avoids a NullReferenceException when the container
                    // was never created.
                    if (this.components != null) {
                              this.components.Dispose();
                    }
          }
}
