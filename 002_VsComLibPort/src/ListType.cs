/*
 * A concurrent string-keyed map that Parameter serializes as a list of named values.
 */
using System.Collections.Concurrent;

namespace VsComLibPort
{
    public class ListType : ConcurrentDictionary<string,object>
    {
        public ListType() { }
    }
}
