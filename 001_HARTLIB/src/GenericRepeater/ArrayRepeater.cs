/*
 * Presents an array-like object whose storage lives entirely in caller-supplied handlers, which
 * the constructor copies once from an ArrayRepeaterConfig. Reads call getter functions, while
 * writes are raised as events carrying GenericIndexArgs or GenericArrayArgs. The indexer
 * bounds-checks against Size first, whereas the whole-array methods pass straight through.
 */
using System;

namespace GenericRepeater
{
    //generic data container
    //this is the type passed into a receiver event handler on receiving an event
    public class GenericIndexArgs<T> : EventArgs
    {
        public int Index;
        public T Data;

        public GenericIndexArgs(int Index, T Data)
        {
            this.Index = Index;
            this.Data = Data;
        }
    }

    public class GenericArrayArgs<T> : EventArgs
    {
        public T[] Array;
        public GenericArrayArgs(T[] Array)
        {
            this.Array = Array;
        }
    }

    public class ArrayRepeater<T>
    {
        private readonly uint Size;
        private Func<int, T> GetValueHandler;
        private Func<T[]> GetArrayHandler;
        private event EventHandler<GenericIndexArgs<T>> SetValueHandler;
        private event EventHandler<GenericArrayArgs<T>> SetArrayHandler;

        public ArrayRepeater(ArrayRepeaterConfig<T> Config)
        {
            Size = Config.Size;
            SetValueHandler += Config.SetValueHandler;
            GetValueHandler += Config.GetValueHandler;
            SetArrayHandler += Config.SetArrayHandler;
            GetArrayHandler += Config.GetArrayHandler;
        }

        public T this[int Index]
        {
            get
            {
                // Index is int and Size uint, so both widen to long; with Size 4, only 0 through 3
                // pass.
                if (Index < 0 || Index >= Size)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    return GetValueHandler(Index);
                }
            }
            set
            {
                if (Index < 0 || Index >= Size)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    // With no write handler attached, ?.Invoke makes assignment a silent no-op.
                    SetValueHandler?.Invoke(this, new GenericIndexArgs<T>(Index, value));
                }
            }
        }

        public void SetArray(T[] array)
        {
            // The array's length is not checked against Size.
            SetArrayHandler?.Invoke(this, new GenericArrayArgs<T>(array));
        }

        public T[] ToArray()
        {
            // Getters are called directly, so a missing get handler throws NullReferenceException.
            return GetArrayHandler();
        }
    }
}
