/*
 * Holds one summary note's database ID, text, display position and default-selected flag, and
 * defines how notes compare. Equality and the hash both use ID, text and OrderIndex and ignore the
 * default flag, so two notes that differ only in that flag are equal. Sorting uses OrderIndex
 * alone, which lets an ArrayList of notes be put in display order with Sort().
 */
using System;

public class SummaryNote : IComparable
{
    private string _Summarytext;
    private int _summary_ID;
    private int _OrderIndex;
    private bool _DefaultSelected;

    public SummaryNote(int summaryid, string summarytext, int orderindex,bool defaultselected)
    {
        this._summary_ID = summaryid;
        this._Summarytext = summarytext;
        this._OrderIndex = orderindex;
        this._DefaultSelected = defaultselected;
    }

    public bool IsDefaultSelected
    {
        get { return _DefaultSelected; }
        set { _DefaultSelected = value; }
    }

    public int Summary_ID
    {
        get { return _summary_ID; }
        set { _summary_ID = value; }
    }

    public string SummaryText
    {
        get { return _Summarytext; }
        set { _Summarytext = value; }
    }

    public int OrderIndex
    {
        get { return _OrderIndex; }
        set { _OrderIndex = value; }
    }

    public override string ToString()
    {
        return _Summarytext;
    }

    public override bool Equals(object obj)
    {
        bool flag;
        SummaryNote stageinstance = null;

        if (obj.GetType() == (typeof(SummaryNote)))
        {
            stageinstance = (obj as SummaryNote);
            if (_summary_ID == stageinstance._summary_ID &&
                _Summarytext == stageinstance._Summarytext &&
                _OrderIndex == stageinstance._OrderIndex)
                flag = true;
            else
                flag = false;
            return flag;
        }
        return false;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The multiply-by-31 mix runs unchecked, so overflow wraps instead of throwing. For ID
            // 5, null text and OrderIndex 2 the hash is (5*31+0)*31+2 = 4807.
            int hash = _summary_ID;
            hash = hash * 31 + (_Summarytext == null ? 0 : _Summarytext.GetHashCode());
            hash = hash * 31 + _OrderIndex;
            return hash;
        }
    }

    #region IComparable Members

    /// <summary>
    /// Orders ascending by OrderIndex, so notes marked deleted (-1) come first, then the starred
    /// note (0), then 1, 2 and so on. For example, indexes 3, -1, 1 sort to -1, 1, 3. An argument
    /// whose runtime type is not exactly SummaryNote compares as equal (0).
    /// </summary>
    public virtual int CompareTo(object object2)
    {
        int ret=0;
        SummaryNote object1 = null;
       
        if (object2.GetType() == typeof(SummaryNote))
        {
            if (object2 == null)
                ret= 1;
            else
            {
                object1 = object2 as SummaryNote;
                if (object1 != null)
                {
                    int ord = _OrderIndex;
                    ret = ord.CompareTo(object1.OrderIndex);
                }
            }
        }
        return (ret);
    }
    #endregion
}
