/*
 * Compares two objects as date strings by parsing each to DateTime, for non-generic sorting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace AlmeNix {
    class CompareDates : IComparer {
        public int Compare(object o1, object o2) {
            return DateTime.Parse((string)o1).CompareTo(DateTime.Parse((string)o2));
        }
    }
   
}
