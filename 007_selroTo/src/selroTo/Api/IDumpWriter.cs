/*
 * Output sink for IDumpObject.Dump. It writes a line, a string, or one character repeated a given
 * number of times, and each call returns an int.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface IDumpWriter
    {
        int WriteLine(String str);

        int Write(String str);

        int Write(char ch, int repeat);
    }
}
