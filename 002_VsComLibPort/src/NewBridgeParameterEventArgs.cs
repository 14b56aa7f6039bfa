/*
 * Carries one name and string value taken from a bridge parameter list.
 */
using System;

namespace VsComLibPort
{
  public class NewBridgeParameterEventArgs : EventArgs
  {
    public string name;
    public string value;

    public NewBridgeParameterEventArgs(string name, string value)
    {
      this.name = name;
      this.value = value;
    }
  }
}
