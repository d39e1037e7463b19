/*
 * Holds an unsigned element count plus getter and setter callbacks for one indexed value or a
 * whole array of T.
 */
using System;

namespace GenericRepeater
{
    //handlers and size handed to an ArrayRepeater
    public class ArrayRepeaterConfig<T>
    {
        public uint Size;
        /// <summary>
        /// Takes a signed int index, while Size is unsigned.
        /// </summary>
        public Func<int, T> GetValueHandler;
        public Func<T[]> GetArrayHandler;
        public EventHandler<GenericIndexArgs<T>> SetValueHandler;
        public EventHandler<GenericArrayArgs<T>> SetArrayHandler;
    }
}
