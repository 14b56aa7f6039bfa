/*
 * Carries a header and message text describing a failed network read or write.
 */
using System;

namespace VsComLibPort
{
  public class CommErrorParameterEventArgs: EventArgs
  {
    public string header;
    public string message;

    public CommErrorParameterEventArgs(string header, string message)
    {
      this.header = header;
      this.message = message;
    }
  }
}
