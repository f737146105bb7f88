/*
 * Hands out process-wide ids: a random start, then atomic increments that wrap and are
 * reinterpreted as uint.
 */
using System;
using selroTo.Utils;
using System.Threading;


namespace selroTo.Registry
{

  internal class ApplicationUniqueId
  {
    private static int id;

    static ApplicationUniqueId() {
      Random r = new Random((int)Helpers.RandomSeed());
      id = r.Next();
    }

    public static uint Next
    {
      get { 
        return (uint)Interlocked.Increment(ref id);
      }
    }

  }
}
