/*
 * An ObservableCollection with no behaviour of its own; the second constructor copies the given
 * items in as the starting contents.
 */
namespace SSIS.Test.Collections
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class FastObservableCollection<T> : ObservableCollection<T>
    {
        public FastObservableCollection()
        {
        }

        public FastObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }
}
