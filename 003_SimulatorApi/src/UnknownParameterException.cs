/*
 * Exception for an unrecognised ParameterName, whose value is formatted into the message.
 */
using System;

namespace SimulatorApi
{
    public class UnknownParameterException : ArgumentException
    {
        public UnknownParameterException(ParameterName paramName) : base(string.Format("Unknown parameter: {0}", paramName))
        {
        }
    }
}
