/*
 * Bundles one zip step's Result value with ShiftLeft and ShiftRight flags.
 */
namespace DALLANIX.FuturesPairer
{
    internal struct ZipResult<T>
    {
        public bool ShiftLeft;
        public bool ShiftRight;
        public T Result;
    }
}
