/*
 * Supplies a seed for random numbers, preferring a value derived from a network adapter's hardware
 * address and falling back to the current clock ticks.
 */
using System;
using System.Management;
using System.Security.Principal;
using System.Globalization;


namespace selroTo.Utils
{
  internal class Helpers
  {
    public static long FirstMacAddress() {

      ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
      ManagementObjectCollection objectCollection = searcher.Get();

      foreach (ManagementObject obj in objectCollection) {
        // Now iterate through the NICs and break off the ID values
        if (obj["MacAddress"] != null) {
          string addr = obj["MacAddress"].ToString();

          string[] tokens = addr.Split(new Char[] {':'});

          if (tokens.Length == 6) {
            long result = 0;
            // Packs the six hex pairs big-endian into 48 bits, so 00:1A:2B:3C:4D:5E becomes
            // 0x001A2B3C4D5E.
            for (int i = 0; i < 6; i++)
              result = result << 8 | long.Parse(tokens[i], NumberStyles.HexNumber);

            return result;
          }
        }
      }

      return 0;
    }

    public static long RandomSeed() {

      try {

        long macResult = FirstMacAddress();

        // A zero result from no usable adapter, or any exception from the query, falls through to
        // the clock.
        if (macResult != 0)
          return macResult;

      } catch {
      }

      return DateTime.Now.Ticks;

    }
  }
}
