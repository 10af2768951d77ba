/*
 * Trace listener that throws an AssertionException for any message starting with "Fail: " and
 * discards all other output.
 */
namespace DataLink.Droid
{
  public class StrongTraceListener : System.Diagnostics.TraceListener
  {
    public override void Write(string msg)
    {
      if (msg.StartsWith("Fail: "))
      {
        throw new AssertionException(msg);
      }
    }

    public override void WriteLine(string msg)
    {
      if (msg.StartsWith("Fail: "))
      {
        throw new AssertionException(msg);
      }
    }
  }
}
