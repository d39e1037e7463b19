/*
 * Wraps a 16-, 32- or 64-bit value in a class whose fixed-layout struct lets the same bytes be
 * read as integers, floats, words or bytes, and tracks which bits have changed since they were
 * last read. Each class keeps two structs of the same layout: one holds the value, the other holds
 * one change flag per value bit. The integer and bit setters compare against the stored value, OR
 * the XOR of old and new into the flags, stamp UpdateTime and then raise the private update event;
 * the float and double setters set every flag instead. Whole-value getters clear all flags, bit
 * getters clear only their own bit, and equality and hashing go by the stored bit pattern.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
namespace UnionType
{
    #region Union16
    public partial class Union16 : IEquatable<Union16>
    {
        /// <summary>
        /// Width of the value in bytes and in bits; BitSize bounds every bit index, so valid
        /// indexes are 0 to 15.
        /// </summary>
        static readonly int ByteSize = 2;
        static readonly int BitSize = 16;

        /// <summary>
        /// All fields start at offset 0, so Short, UShort and Byte are views of the same two bytes,
        /// and writing one changes the others. Which element of Byte holds the low bits follows the
        /// machine's byte order, low byte first on little-endian hardware.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 2)]
        private unsafe struct UnionType_16bit
        {
            [FieldOffset(0)] public short Short;
            [FieldOffset(0)] public ushort UShort;
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)] public fixed byte Byte[2];

        }

        /// <summary>
        /// The stored value; constructors start it at zero before any typed setter runs.
        /// </summary>
        private UnionType_16bit _16bit_Data;

        /// <summary>
        /// Change flags with the same layout as the value: bit n is set when value bit n has
        /// changed since it was last read, and any set bit makes IsUpdate true.
        /// </summary>
        private UnionType_16bit isUpdate;

        /// <summary>
        /// Set to local time at construction and again by each setter that actually changes the
        /// value.
        /// </summary>
        public DateTime UpdateTime { get; private set; }

        /// <summary>
        /// Raised synchronously after the value, flags and UpdateTime are updated, with this object
        /// as sender, so handlers already see the new value.
        /// </summary>
        private event EventHandler<EventArgs> DataUpdate;

        public bool IsUpdate { get { return isUpdate.UShort != 0; } }

        /// <summary>
        /// Every other constructor chains here first, so a nonzero argument leaves its set bits
        /// flagged as updated: new Union16((ushort)5) starts with flags 0x0005 and IsUpdate true,
        /// since 0 ^ 5 = 5.
        /// </summary>
        public Union16()
        {
            UpdateTime = DateTime.Now;
            _16bit_Data = new UnionType_16bit() { UShort = 0 };
            isUpdate = new UnionType_16bit() { UShort = 0 };
        }
        public Union16(Int16 Short) : this()
        {
            ShortSet(Short);
        }
        public Union16(UInt16 UShort) : this()
        {
            UShortSet(UShort);
        }
        public Union16(byte[] Byte) : this()
        {
            ByteArraySet(Byte);
        }
        /// <summary>
        /// A ushort's hash code is its own value, so comparing hashes here compares the stored bit
        /// patterns exactly; a null argument gives false.
        /// </summary>
        public bool Equals(Union16 union16)
        {
            if (union16 == null) return false;
            else return GetHashCode() == union16.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as Union16);
        }
        public override int GetHashCode()
        {
            return _16bit_Data.UShort.GetHashCode();
        }
        /// <summary>
        /// Handlers are added, never replaced, so adding the same delegate twice makes it run twice
        /// per change.
        /// </summary>
        public void SetDataUpdateEventHandler(EventHandler<EventArgs> handler)
        {
            DataUpdate += handler;
        }

        public void ShortSet(Int16 Data)
        {
            // An equal value leaves flags, UpdateTime and listeners untouched.
            if (_16bit_Data.Short == Data) return;
            
            // The XOR marks exactly the bits that differ and the OR keeps flags from earlier
            // unread changes: stored 0x00F0, new 0x00FF, flags gain 0x000F.
            isUpdate.Short |= (short)(this._16bit_Data.Short ^ Data);
            _16bit_Data.Short = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public Int16 ShortGet()
        {
            // Reading the whole value counts as seeing every bit, so all flags clear before the
            // value is returned.
            isUpdate.Short = 0;
            return _16bit_Data.Short;
        }
        public void UShortSet(UInt16 Data)
        {
            // Same bookkeeping as ShortSet, applied through the unsigned view of the same bits.
            if (_16bit_Data.UShort == Data) return;

            isUpdate.UShort |= (ushort)(this._16bit_Data.UShort ^ Data);
            _16bit_Data.UShort = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public UInt16 UShortGet()
        {
            isUpdate.UShort = 0;
            return _16bit_Data.UShort;
        }

        /// <summary>
        /// Only the lowest bit of Data is used, so 2 clears the bit and 3 sets it.
        /// </summary>
        public void SetBit(byte BitNum, byte Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // Clears bit BitNum, then ORs in the new bit: stored 0x0000, BitNum 3, Data 1 gives
            // 0x0008, and the flags gain 0x0008.
            var NewData = (ushort)((_16bit_Data.UShort & ~(1 << BitNum)) | ((ushort)(Data & 0x01) << BitNum));

            if (_16bit_Data.UShort == NewData) return;

            isUpdate.UShort |= (ushort)(this._16bit_Data.UShort ^ NewData);
            _16bit_Data.UShort = NewData;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Same as the byte overload, with true as 1 and false as 0.
        /// </summary>
        public void SetBit(byte BitNum, bool Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            var NewData = (ushort)((_16bit_Data.UShort & ~(1 << BitNum)) | ((ushort)(Data ? 1 : 0) << BitNum));

            if (_16bit_Data.UShort == NewData) return;

            isUpdate.UShort |= (ushort)(this._16bit_Data.UShort ^ NewData);
            _16bit_Data.UShort = NewData;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public byte GetBit(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // The mask has every bit set except BitNum, so ANDing it clears only that flag and
            // leaves other unread changes pending.
            ushort Mask = (ushort)~(1 << BitNum);

            isUpdate.UShort &= Mask;

            return (byte)((_16bit_Data.UShort >> BitNum) & 0x01);
        }
        public bool GetBitBool(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            ushort Mask = (ushort)~(1 << BitNum);

            isUpdate.UShort &= Mask;

            return ((_16bit_Data.UShort >> BitNum) & 0x01) == 0x01 ? true : false;
        }
        /// <summary>
        /// Peeks at one flag without clearing it, unlike GetBit and GetBitBool.
        /// </summary>
        public bool IsBitUpdate(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            return ((isUpdate.UShort >> BitNum) & 0x01) == 0x01 ? true : false;
        }
        /// <summary>
        /// Returns a new object and leaves this one unchanged, but reading Data through UShortGet
        /// clears all of Data's flags; a null Data throws. The result starts from zero, so its
        /// flags equal the XOR value itself.
        /// </summary>
        public Union16 BitXor(Union16 Data)
        {
            return new Union16((UInt16)( this._16bit_Data.UShort ^ Data.UShortGet() ));
        }
    }
    
    #endregion
    #region Union32
    public partial class Union32 : IEquatable<Union32>
    {
        /// <summary>
        /// WordSize counts 16-bit words and ByteSize bytes; BitSize bounds bit indexes to 0 through
        /// 31.
        /// </summary>
        static readonly int WordSize = 2;
        static readonly int ByteSize = 4;
        static readonly int BitSize = 32;

        /// <summary>
        /// Float, Int, UInt and the Short, UShort and Byte arrays all overlay the same four bytes,
        /// so a float written here can be read back as its raw IEEE 754 bits through UInt.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 4)]
        private unsafe struct UnionType_32bit
        {
            [FieldOffset(0)] public float Float;
            [FieldOffset(0)] public int Int;
            [FieldOffset(0)] public uint UInt;


            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.I2)] public fixed short Short[2];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U2)] public fixed ushort UShort[2];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)] public fixed byte Byte[4];

        }

        private UnionType_32bit _32bit_Data;

        private UnionType_32bit isUpdate;

        public DateTime UpdateTime { get; private set; }

        private event EventHandler<EventArgs> DataUpdate;

        public bool IsUpdate { get { return isUpdate.UInt != 0; } }

        public Union32()
        {
            UpdateTime = DateTime.Now;
            _32bit_Data = new UnionType_32bit() { UInt = 0 };
            isUpdate = new UnionType_32bit() { UInt = 0 };
        }
        /// <summary>
        /// Copies the value through UIntGet, which clears all of u32's flags as a side effect; the
        /// new object then has a flag for each set bit of the copied value.
        /// </summary>
        public Union32(Union32 u32) : this()
        {
            UIntSet(u32.UIntGet());
        }
        /// <summary>
        /// Stores u16's value through the word setter at index 0, and reading it clears u16's
        /// flags.
        /// </summary>
        public Union32(Union16 u16) : this()
        {
            UShortSet(0, u16.UShortGet());
        }
        public Union32(float Float) : this()
        {
            FloatSet(Float);
        }
        public Union32(int Int) : this()
        {
            IntSet(Int);
        }
        public Union32(UInt32 UInt) : this()
        {
            UIntSet(UInt);
        }
        public Union32(Int16[] Short) : this()
        {
            ShortArraySet(Short);
        }
        public Union32(UInt16[] UShort) : this()
        {
            UShortArraySet(UShort);
        }
        public Union32(byte[] Byte) : this()
        {
            ByteArraySet(Byte);
        }
        /// <summary>
        /// A uint's hash code is the same 32 bits cast to int, so equal hashes mean equal stored
        /// bit patterns.
        /// </summary>
        public bool Equals(Union32 union32)
        {
            if (union32 == null) return false;
            else return GetHashCode() == union32.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as Union32);
        }
        public override int GetHashCode()
        {
            return this._32bit_Data.UInt.GetHashCode();
        }
        public void SetDataUpdateEventHandler(EventHandler<EventArgs> handler)
        {
            DataUpdate += handler;
        }

        public void FloatSet(float Data)
        {
            // Float comparison decides the early return: storing -0.0 over 0.0 counts as no change
            // and keeps 0.0, and NaN never equals itself, so each NaN write proceeds.
            if (_32bit_Data.Float == Data) return;

            // A float change can alter bits anywhere in the word, so every flag is set rather than
            // the XOR of old and new.
            isUpdate.UInt |= 0xffffffff;
            _32bit_Data.Float = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public float FloatGet()
        {
            isUpdate.UInt = 0;
            return _32bit_Data.Float;
        }
        public void IntSet(int Data)
        {
            if (_32bit_Data.Int == Data) return;

            // Signed XOR works bit for bit like the unsigned one, since Int and UInt share
            // storage.
            isUpdate.Int |= _32bit_Data.Int ^ Data;
            _32bit_Data.Int = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public int IntGet()
        {
            isUpdate.Int = 0;
            return _32bit_Data.Int;
        }
        public void UIntSet(UInt32 Data)
        {
            if (_32bit_Data.UInt == Data) return;

            isUpdate.UInt |= (_32bit_Data.UInt ^ Data);
            _32bit_Data.UInt = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
            
        }
        public UInt32 UIntGet()
        {
            isUpdate.UInt = 0;
            return _32bit_Data.UInt;
        }

        public void BitSet(byte BitNum, byte Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // Here uint & int promotes to long, and the cast to UInt32 keeps the low 32 bits,
            // which hold the result. Example: stored 0xFFFFFFFF, BitNum 0, Data 0 gives
            // 0xFFFFFFFE.
            var NewData = (UInt32)((_32bit_Data.UInt & ~(1 << BitNum)) | ((Data & 0x01) << BitNum));

            if (_32bit_Data.UInt == NewData) return;

            this.isUpdate.UInt |= (_32bit_Data.UInt ^ NewData);
            _32bit_Data.UInt = NewData;
            this.UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());

        }
        public void BitSet(byte BitNum, bool Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // Same arithmetic as the byte overload, with true as 1 and false as 0.
            var NewData = (UInt32)((_32bit_Data.UInt & ~(1 << BitNum)) | ((Data ? 1 : 0) << BitNum));

            if (_32bit_Data.UInt == NewData) return;

            isUpdate.UInt |= (_32bit_Data.UInt ^ NewData);
            _32bit_Data.UInt = NewData;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public byte GetBit(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // 0x1u keeps the shift unsigned, so index 31 gives the mask 0x7FFFFFFF.
            uint Mask = ~(0x1u << BitNum);

            this.isUpdate.UInt &= Mask;

            return (byte)((_32bit_Data.UInt >> BitNum) & 0x1u);
        }
        public bool GetBitBool(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            uint Mask = ~(0x1u << BitNum);

            isUpdate.UInt &= Mask;

            return (((_32bit_Data.UInt >> BitNum) & 0x1u) == 0x1u) ? true : false;
        }
        /// <summary>
        /// Reads one flag without clearing it, unlike GetBit and GetBitBool.
        /// </summary>
        public bool IsBitUpdate(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            return (((isUpdate.UInt >> BitNum) & 0x1u) == 0x1u) ? true : false;
        }
        /// <summary>
        /// As in Union16.BitXor, reading Data clears its flags, and the new object's flags equal
        /// the XOR result.
        /// </summary>
        public Union32 BitXor(Union32 Data)
        {
            return new Union32(this._32bit_Data.UInt ^ Data.UIntGet());
        }
    }


    #endregion
    #region Union64

    public partial class Union64 : IEquatable<Union64>
    {
        /// <summary>
        /// DwordSize, WordSize and ByteSize count 32-bit, 16-bit and 8-bit elements; BitSize bounds
        /// bit indexes to 0 through 63.
        /// </summary>
        static readonly int DwordSize = 2;
        static readonly int WordSize = 4;
        static readonly int ByteSize = 8;
        static readonly int BitSize = 64;

        /// <summary>
        /// Every field overlays the same eight bytes, so a double, two floats, two ints, four words
        /// or eight bytes are all views of one value.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 8)]
        private unsafe struct UnionType_64bit
        {
            [FieldOffset(0)] public double Double;
            [FieldOffset(0)] public long Long;
            [FieldOffset(0)] public ulong ULong;

            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.R4)] public fixed float Float[2];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.I4)] public fixed int Int[2];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U4)] public fixed uint UInt[2];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I2)] public fixed short Short[4];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U2)] public fixed ushort UShort[4];
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)] public fixed byte Byte[8];
        }

        private UnionType_64bit _64bit_Data;

        private UnionType_64bit isUpdate;

        public DateTime UpdateTime { get; private set; }

        private event EventHandler<EventArgs> DataUpdate;

        public bool IsUpdate { get { return isUpdate.ULong != 0; } }

        public Union64()
        {
            UpdateTime = DateTime.Now;
            isUpdate = new UnionType_64bit() { ULong = 0 };
            _64bit_Data = new UnionType_64bit() { ULong = 0 };
        }
        /// <summary>
        /// Reading u64 through ULongGet clears all of u64's flags.
        /// </summary>
        public Union64(Union64 u64) : this()
        {
            ULongSet(u64.ULongGet());
        }
        /// <summary>
        /// Stores u32's value through the dword setter at index 0, and reading it clears u32's
        /// flags.
        /// </summary>
        public Union64(Union32 u32) : this()
        {
            UIntSet(0, u32.UIntGet());
        }
        public Union64(Union16 u16) : this()
        {
            UShortSet(0, u16.UShortGet());
        }

        public Union64(double Double) : this()
        {
            DoubleSet(Double);
        }
        public Union64(Int64 Long) : this()
        {
            LongSet(Long);
        }
        public Union64(UInt64 ULong) : this()
        {
            ULongSet(ULong);
        }
        public Union64(float[] Float) : this()
        {
            FloatArraySet(Float);
        }
        public Union64(Int32[] Int) : this()
        {
            IntArraySet(Int);
        }
        public Union64(UInt32[] UInt) : this()
        {
            UIntArraySet(UInt);
        }
        public Union64(Int16[] Short) : this()
        {
            ShortArraySet(Short);
        }
        public Union64(UInt16[] UShort) : this()
        {
            UShortArraySet(UShort);
        }
        public Union64(byte[] Byte) : this()
        {
            ByteArraySet(Byte);
        }
        public bool Equals(Union64 union64)
        {
            // The stored values are compared: ulong's hash folds its two halves together.
            if (union64 == null) return false;
            else return _64bit_Data.ULong == union64._64bit_Data.ULong;
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as Union64);
        }
        public override int GetHashCode()
        {
            return _64bit_Data.ULong.GetHashCode();
        }
        public void SetDataUpdateEventHandler(EventHandler<EventArgs> handler)
        {
            DataUpdate += handler;
        }

        public void DoubleSet(double Data)
        {
            // As with FloatSet, -0.0 over 0.0 counts as no change and NaN always proceeds; any
            // real change sets all 64 flags.
            if (_64bit_Data.Double == Data) return;

            isUpdate.ULong |= 0xffffffffffffffff;
            _64bit_Data.Double = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public double DoubleGet()
        {
            isUpdate.ULong = 0;
            return _64bit_Data.Double;
        }
        public void LongSet(Int64 Data)
        {
            if (_64bit_Data.Long == Data) return;

            // Signed XOR marks the same bits as the unsigned path, since Long and ULong share
            // storage.
            isUpdate.Long |= (_64bit_Data.Long ^ Data);
            _64bit_Data.Long = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public Int64 LongGet()
        {
            // All flags clear, whichever view was last written.
            isUpdate.ULong = 0;
            return _64bit_Data.Long;
        }
        public void ULongSet(UInt64 Data)
        {
            if (_64bit_Data.ULong == Data) return;
            
            isUpdate.ULong |= (_64bit_Data.ULong ^ Data);
            _64bit_Data.ULong = Data;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());

        }
        public UInt64 ULongGet()
        {
            isUpdate.ULong = 0;
            return _64bit_Data.ULong;
        }
        public void BitSet(byte BitNum, byte Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // Shifts are done in ulong so indexes up to 63 stay in range: stored 0, BitNum 40,
            // Data 1 gives 0x0000010000000000.
            var NewData = (_64bit_Data.ULong & ~((ulong)0x1 << BitNum)) | ((ulong)(Data & 0x1) << BitNum);

            if (_64bit_Data.ULong == NewData) return;

            isUpdate.ULong |= (_64bit_Data.ULong ^ NewData);
            _64bit_Data.ULong = NewData;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public void BitSet(byte BitNum, bool Data)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // The signed 64-bit arithmetic gives the same bit pattern as the ulong path: 1L << 63
            // reaches the sign bit, and the cast back to ulong keeps all 64 bits.
            var NewData = (ulong)(((long)_64bit_Data.ULong & ~(1L << BitNum)) | ((Data ? 1L : 0L) << BitNum));

            if (_64bit_Data.ULong == NewData) return;

            isUpdate.ULong |= (_64bit_Data.ULong ^ NewData);
            _64bit_Data.ULong = NewData;
            UpdateTime = DateTime.Now;
            DataUpdate?.Invoke(this, new EventArgs());
        }
        public byte BitGet(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            // Clears only this bit's flag, so other unread changes stay visible through
            // BitIsUpdate and IsUpdate.
            ulong Mask = ~(0x1UL << BitNum);

            this.isUpdate.ULong &= Mask;

            return (byte)((_64bit_Data.ULong >> BitNum) & 0x1UL);
        }
        public bool BitBoolGet(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            ulong Mask = ~(0x1UL << BitNum);

            isUpdate.ULong &= Mask;

            return (((_64bit_Data.ULong >> BitNum) & 0x1UL) == 0x1UL) ? true : false;
        }
        /// <summary>
        /// Reads one flag without clearing it.
        /// </summary>
        public bool BitIsUpdate(byte BitNum)
        {
            if (BitNum < 0 || BitNum >= BitSize) throw new IndexOutOfRangeException();

            return (((isUpdate.ULong >> BitNum) & 0x1UL) == 0x1UL) ? true : false;
        }
        /// <summary>
        /// Builds a new object from the XOR, so its flags equal the XOR result; reading Data
        /// through ULongGet clears Data's flags, and a null Data throws.
        /// </summary>
        public Union64 BitXor(Union64 Data)
        {
            return new Union64(_64bit_Data.ULong ^ Data.ULongGet());
        }
    }

    
    #endregion
}
