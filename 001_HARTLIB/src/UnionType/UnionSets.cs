/*
 * Writes parts of a union's value for the 16-, 32- and 64-bit unions, either one element by index
 * or a run of elements from an array. Every method first checks the index or the array length
 * against the element count, so a call out of range throws IndexOutOfRangeException before
 * anything is written. The tests show the value left as it was after such a call. Otherwise the
 * current value is taken into NewData, patched there and passed on whole. ByteGet is the one
 * reader here, and it clears the update flags of the byte it returns.
 */
using System;
namespace UnionType
{
    // Element and array setters of the unions. Each builds the new whole value and hands it to
    // the whole-value setter, so an unchanged value returns at once and a change flags the
    // changed bits and raises DataUpdate once.
    #region Union16
    public partial class Union16
    {
        /// <summary>
        /// Byte[i] goes into byte i from the low-order end, and the tests read bytes {1, 2} as
        /// 0x0201. A shorter array keeps the bytes it does not reach. A null array throws
        /// NullReferenceException on Length.
        /// </summary>
        public unsafe void ByteArraySet(byte[] Byte)
        {
            if (Byte.Length > ByteSize) throw new IndexOutOfRangeException();

            var NewData = _16bit_Data;
            for (int i = 0; i < Byte.Length; i++) NewData.Byte[i] = Byte[i];
            UShortSet(NewData.UShort);
        }
    }
    #endregion
    #region Union32
    public partial class Union32
    {
        /// <summary>
        /// Index 0 is the low 16 bits. The tests show that a Union32 accepts index 0 or 1 and that
        /// index 2 throws.
        /// </summary>
        public unsafe void UShortSet(int Index, UInt16 Data)
        {
            if (Index < 0 || Index >= WordSize) throw new IndexOutOfRangeException();

            var NewData = _32bit_Data;
            NewData.UShort[Index] = Data;
            UIntSet(NewData.UInt);
        }
        /// <summary>
        /// Each short replaces 16 bits in order from the low end, so {1, 2} gives 0x00020001. A
        /// negative short fills its 16 bits with its two's-complement pattern.
        /// </summary>
        public unsafe void ShortArraySet(Int16[] Short)
        {
            if (Short.Length > WordSize) throw new IndexOutOfRangeException();

            var NewData = _32bit_Data;
            for (int i = 0; i < Short.Length; i++) NewData.Short[i] = Short[i];
            UIntSet(NewData.UInt);
        }
        public unsafe void UShortArraySet(UInt16[] UShort)
        {
            if (UShort.Length > WordSize) throw new IndexOutOfRangeException();

            var NewData = _32bit_Data;
            for (int i = 0; i < UShort.Length; i++) NewData.UShort[i] = UShort[i];
            UIntSet(NewData.UInt);
        }
        public unsafe void ByteArraySet(byte[] Byte)
        {
            if (Byte.Length > ByteSize) throw new IndexOutOfRangeException();

            var NewData = _32bit_Data;
            for (int i = 0; i < Byte.Length; i++) NewData.Byte[i] = Byte[i];
            UIntSet(NewData.UInt);
        }
    }
    #endregion
    #region Union64
    public partial class Union64
    {
        /// <summary>
        /// Index 0 holds the low 32 bits and index 1 the high 32 bits. On an all-ones value,
        /// UIntSet(0, 1) leaves 0x...00000001 below the untouched high half.
        /// </summary>
        public unsafe void UIntSet(int Index, UInt32 Data)
        {
            if (Index < 0 || Index >= DwordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            NewData.UInt[Index] = Data;
            ULongSet(NewData.ULong);
        }
        public unsafe void UShortSet(int Index, UInt16 Data)
        {
            if (Index < 0 || Index >= WordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            NewData.UShort[Index] = Data;
            ULongSet(NewData.ULong);
        }
        /// <summary>
        /// Only the bits that differ are flagged. Writing 0x0F over 0xA5 in byte 2 flips bits 1, 3,
        /// 5 and 7 of that byte, which are value bits 17, 19, 21 and 23.
        /// </summary>
        public unsafe void ByteSet(int Index, byte Data)
        {
            if (Index < 0 || Index >= ByteSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            NewData.Byte[Index] = Data;
            ULongSet(NewData.ULong);
        }
        /// <summary>
        /// Index 0 is the low-order byte. The range check runs before the flags are touched, so a
        /// bad index clears nothing.
        /// </summary>
        public unsafe byte ByteGet(int Index)
        {
            if (Index < 0 || Index >= ByteSize) throw new IndexOutOfRangeException();

            // Only this byte's flags are cleared, as BitGet clears only its bit.
            isUpdate.Byte[Index] = 0;
            return _64bit_Data.Byte[Index];
        }
        /// <summary>
        /// Float i lands in 32-bit half i, so {0f, 1f} puts 1.0f's pattern 0x3F800000 in the high
        /// half. At most two floats fit.
        /// </summary>
        public unsafe void FloatArraySet(float[] Float)
        {
            if (Float.Length > DwordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < Float.Length; i++) NewData.Float[i] = Float[i];
            ULongSet(NewData.ULong);
        }
        /// <summary>
        /// Each int fills one 32-bit half in order. {0, -1} sets the high half to all ones, which
        /// reads back as -4294967296 through the long view.
        /// </summary>
        public unsafe void IntArraySet(Int32[] Int)
        {
            if (Int.Length > DwordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < Int.Length; i++) NewData.Int[i] = Int[i];
            ULongSet(NewData.ULong);
        }
        public unsafe void UIntArraySet(UInt32[] UInt)
        {
            if (UInt.Length > DwordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < UInt.Length; i++) NewData.UInt[i] = UInt[i];
            ULongSet(NewData.ULong);
        }
        /// <summary>
        /// WordSize is 4 here, so up to four shorts fill the value from the low end, and {1, 2, 3,
        /// 4} gives 0x0004000300020001.
        /// </summary>
        public unsafe void ShortArraySet(Int16[] Short)
        {
            if (Short.Length > WordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < Short.Length; i++) NewData.Short[i] = Short[i];
            ULongSet(NewData.ULong);
        }
        public unsafe void UShortArraySet(UInt16[] UShort)
        {
            if (UShort.Length > WordSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < UShort.Length; i++) NewData.UShort[i] = UShort[i];
            ULongSet(NewData.ULong);
        }
        /// <summary>
        /// Up to eight bytes fit. Byte 0 is the lowest, so {1, 2, ..., 8} reads as
        /// 0x0807060504030201.
        /// </summary>
        public unsafe void ByteArraySet(byte[] Byte)
        {
            if (Byte.Length > ByteSize) throw new IndexOutOfRangeException();

            var NewData = _64bit_Data;
            for (int i = 0; i < Byte.Length; i++) NewData.Byte[i] = Byte[i];
            ULongSet(NewData.ULong);
        }
    }
    #endregion
}
