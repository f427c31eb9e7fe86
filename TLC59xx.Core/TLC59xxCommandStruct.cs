/*
 * Holds one command frame as a command byte and two 16-bit data words, with value equality over
 * all three fields and a text form that the serial driver writes to its log.
 */
using System;

namespace TLC59xx.Core
{
	/// <summary>
	/// Summary description for TLC59xxCommandStruct.
	/// </summary>
	public struct TLC59xxCommandStruct
	{
    public byte Command;
    public UInt16 Data1;
    public UInt16 Data2;

    /// <summary>
    /// Compares field by field, so two frames built separately with the same command and data are
    /// equal; != is its negation.
    /// </summary>
    public static bool operator ==(TLC59xxCommandStruct left, TLC59xxCommandStruct right)
    {
      return (
        (
          (left.Command == right.Command) &&
          (left.Data1 == right.Data1) &&
          (left.Data2 == right.Data2)
        ));

    }
    public static bool operator !=(TLC59xxCommandStruct left, TLC59xxCommandStruct right)
    {
      return !(left == right);
    }
    public override string ToString()
    {
      return "Command=" + Command + " Data1=" + Data1 + " Data2=" + Data2;
    }
    public override bool Equals(object obj)
    {
      // Null or any other type compares unequal; a boxed frame is unboxed and compared field by
      // field.
      if (!(obj is TLC59xxCommandStruct))
        return false;
      TLC59xxCommandStruct objStruct = (TLC59xxCommandStruct)obj;
      return (
        (
          (objStruct.Command == Command) &&
          (objStruct.Data1 == Data1) &&
          (objStruct.Data2 == Data2)
        ));
    }
	}
}
