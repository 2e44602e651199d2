/*
 * Declares an empty non-generic class, distinct from the generic ObservableCollection<T>.
 */
namespace PhoneNumber
{
    class ObservableCollection
    {
        public ObservableCollection()
        {
        }
    }
}
