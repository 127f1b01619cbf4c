using System.Drawing;

namespace CMSControl
{
    /// <summary>
    /// Station step. Closing and the steps after it come last, so that "Step &lt; Closing" holds
    /// for every working step. Input, Output and Re_Input name the same steps as WaitIn, WaitOut
    /// and WaitReturn.
    /// </summary>
    public enum eSystemStep { Stop, WaitIn, WaitOut, WaitReturn, Complete, Closing, CloseWait, Closed, Input = WaitIn, Output = WaitOut, Re_Input = WaitReturn }

    /// <summary>One slot of the cabinet. Opend is the door state.</summary>
    public class Slot
    {
        public int Index;
        public string Name;
        public Color BackColor;
        public bool Enable;
        public bool Opend;
    }

    /// <summary>One item held in the slot SlotIDX (zero-based slot index).</summary>
    public class Item
    {
        public int SlotIDX;
        public string SID;
        public string VLOT;
        public string VNAME;
        public string Name;
        public string Model;
        public string Serial;
        public int Qty;
    }
}
