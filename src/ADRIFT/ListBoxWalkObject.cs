/*
 * Holds a text value and a clsWalk together as one object, and both can be read or replaced later
 * through the Description and Walk properties.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ADRIFT
{
    public class ListBoxWalkObject
    {
        string sValue;
        clsWalk oWalk;
        /// <summary>
        /// Stores both arguments exactly as given, with no checks, so either property can return
        /// null.
        /// </summary>
        public ListBoxWalkObject(string sValue, clsWalk oWalk)
        {
            this.sValue = sValue;
            this.oWalk = oWalk;
        }
        public string Description
        {
            get
            {
                return this.sValue;
            }
            set
            {
                this.sValue = value;
            }
        }
        public clsWalk Walk
        {
            get
            {
                return this.oWalk;
            }
            set
            {
                this.oWalk = value;
            }
        }
    }
}
