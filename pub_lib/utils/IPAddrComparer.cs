/*
 * Orders IP address strings for List<string>.Sort by asking IPCompare whether one is greater or
 * less.
 */
using System;
using System.Collections.Generic;

namespace pub_lib.utils
{
    public class IPAddrComparer : System.Collections.Generic.IComparer<string>
    {
        //Called by the List<string>.Sort() method to compare two strings
        public int Compare(string x, string y)
        {
            // The result stays 0 when IPCompare reports neither greater nor less, so such pairs
            // sort as equal.
            int compareResult = 0;

            if (IPCompare.IsGreater(x, y))
            {
                compareResult = 1;
            }
            else if (IPCompare.IsLess(x, y)) {
                compareResult = -1;
            }
            return compareResult;
        }

    }
}
