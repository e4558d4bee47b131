// Stand-in for Microsoft.Rest 1.x LazyList<T> (gone from Microsoft.Rest.ClientRuntime 2.x): the list the
// generated models start their collections with.
using System.Collections.Generic;

namespace Microsoft.Rest
{
    public class LazyList<T> : List<T>
    {
    }
}
