/*
 * Copies structures field by field, through reflection, between managed objects and a raw
 * unmanaged buffer, and also declares two attributes and a code-page struct. The entry points
 * PtrToStructure, StructureToPtr, DestroyStructure and SizeOf start a running Offset at zero. They
 * pass it by ref down through the Internal* walkers, which recurse into nested value types and
 * hand primitives, strings and arrays to the Marshal*FromNative and Marshal*ToNative helpers. A
 * primitive other than Char takes at least one pointer-sized slot, a string is a pointer or an
 * inline character block, and an array is a ByValArray run of SizeConst element slots. SizeOf,
 * SizeOfField, the reader, the writer and InternalDestroyStructure all use these same widths, so
 * the offsets each one computes line up. String memory written by StructureToPtr comes from
 * AllocHGlobal and is released through FreeHGlobal by DestroyStructure.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using CFUtilsUnit = Borland.Vcl.Units.CFUtils;
using DelphiSystem = Borland.Delphi.Units.System;
using WindowsUnit = Borland.VclCF.Units.Windows;

namespace Borland.Vcl
{
    /// <summary>
    /// Every member is static, and most take a ref Offset that the caller starts at zero. Each
    /// helper reads or writes at ABuffer plus Offset, then advances Offset by the bytes it used, so
    /// callers can chain helpers from one field to the next. Changing the width one helper assigns
    /// to a field kind moves every later field and breaks agreement with SizeOf and the other
    /// walkers.
    /// </summary>
    [ComVisible(false), TClassHelper(typeof(Marshal)), CLSCompliant(false), TUnitName("Borland.Vcl.CFUtils")]
    public class TMarshalHelper : TClassHelperBase
    {
        /// <summary>
        /// Walks AType's fields with the same widths as SizeOf and frees the unmanaged string
        /// copies that MarshalStringToNative stored in the buffer. Primitives and arrays are only
        /// stepped over, and nested value types are walked recursively with the shared Offset. The
        /// buffer itself is not released here.
        /// </summary>
        [TMethod(38u)]
        public static unsafe void InternalDestroyStructure(IntPtr ABuffer, Type AType, ref int Offset)
        {
            FieldInfo[] info = AType.GetFields();
            for (int I = 0; I < info.Length; I++)
            {
                Type FieldType = info[I].FieldType;
                if (FieldType.IsPrimitive)
                {
                    if (Type.GetTypeCode(FieldType) == TypeCode.Char)
                    {
                        // A Char occupies exactly two bytes and is not widened to a pointer slot,
                        // which matches the Char case of MarshalPrimitiveFromNative.
                        Offset += sizeof(char);
                    }
                    else
                    {
                        // In a 32-bit process an Int16 takes Max(4, 2) = 4 bytes and an Int64
                        // takes Max(4, 8) = 8 bytes, which is the same advance the primitive
                        // reader and writer make.
                        Offset += Math.Max(sizeof(IntPtr), Marshal.SizeOf(FieldType));
                    }
                }
                else if (FieldType.IsValueType)
                {
                    // A nested struct's fields are laid out inline, so the recursion continues
                    // from the current Offset instead of following a pointer.
                    InternalDestroyStructure(ABuffer, FieldType, ref Offset);
                }
                else if (FieldType.IsClass && FieldType.Equals(typeof(string)))
                {
                    object[] attributes = info[I].GetCustomAttributes(typeof(MarshalAsAttribute), true);
                    if ((attributes == null) || (attributes.Length == 0))
                    {
                        // With no MarshalAs attribute the slot holds the pointer that
                        // StringToHGlobalUni produced when the structure was written, so that
                        // allocation is released here.
                        FreeHGlobal(new IntPtr(Marshal.ReadInt32(ABuffer, Offset)));
                    }
                    else
                    {
                        MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
                        switch (attribute.Value)
                        {
                            case UnmanagedType.LPWStr:
                            case UnmanagedType.LPTStr:
                                FreeHGlobal(new IntPtr(Marshal.ReadInt32(ABuffer, Offset)));
                                break;

                            // A ByValTStr keeps its characters inside the buffer, so there is
                            // nothing separate to free; its bytes are still skipped below.
                            case UnmanagedType.ByValTStr:
                                break;

                            default:
                                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AType.ToString());
                        }
                    }
                    // Advances past the string whether or not anything was freed: one pointer slot
                    // for pointer strings, or SizeConst times the system character size for inline
                    // ones.
                    Offset += SizeOfField(info[I]);
                }
                else if (FieldType.IsArray)
                {
                    // ByValArray elements live inline and own no separate memory, so the walk only
                    // skips over their bytes.
                    Offset += SizeOfField(info[I]);
                }
            }
        }

        /// <summary>
        /// Fills AObject's fields from the buffer in the order GetFields returns them, advancing
        /// the shared Offset as each field is read. Auto-layout types are rejected first because
        /// their field order cannot be expected to match a sequential buffer.
        /// </summary>
        [TMethod(38u)]
        public static void InternalPtrToStructure(object AObject, IntPtr ABuffer, Type AType, ref int Offset)
        {
            if (AType.IsAutoLayout)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidLayout"), AType.ToString());
            }
            FieldInfo[] info = AType.GetFields();
            for (int I = 0; I < info.Length; I++)
            {
                FieldInfo field = info[I];
                Type fieldType = field.FieldType;
                if (fieldType.IsPrimitive)
                {
                    field.SetValue(AObject, MarshalPrimitiveFromNative(field.FieldType, ABuffer, ref Offset));
                }
                else if (fieldType.IsValueType)
                {
                    // A value-type field is read as a boxed copy, the recursion fills that box,
                    // and SetValue writes it back. Without that final write-back, the nested
                    // fields read into the box would be lost.
                    object fieldValue = field.GetValue(AObject);
                    InternalPtrToStructure(fieldValue, ABuffer, field.FieldType, ref Offset);
                    field.SetValue(AObject, fieldValue);
                }
                else if (fieldType.IsClass && fieldType.Equals(typeof(string)))
                {
                    // The string comes back fully read, and Offset has already moved past its
                    // pointer slot or inline block.
                    field.SetValue(AObject, MarshalStringFromNative(AObject, field, ABuffer, ref Offset));
                }
                else if (fieldType.IsArray)
                {
                    // A new array of SizeConst elements replaces whatever the field held before.
                    field.SetValue(AObject, MarshalArrayFromNative(AObject, field, ABuffer, ref Offset));
                }
                else
                {
                    // Any field that is not a primitive, a struct, a string or an array, such as a
                    // reference to another class, stops the copy with an exception.
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AType.ToString());
                }
            }
        }

        /// <summary>
        /// Writes AObject's fields into the buffer in field order, mirroring InternalPtrToStructure
        /// so that a later read or destroy walks the same offsets. Pointer strings written here get
        /// fresh unmanaged allocations each call, and the caller owns them.
        /// </summary>
        [TMethod(38u)]
        public static void InternalStructureToPtr(object AObject, IntPtr ABuffer, ref int Offset)
        {
            if (AObject.GetType().IsAutoLayout)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidLayout"), AObject.GetType().ToString());
            }
            FieldInfo[] info = AObject.GetType().GetFields();
            for (int I = 0; I < info.Length; I++)
            {
                FieldInfo field = info[I];
                Type fieldType = field.FieldType;
                if (fieldType.IsPrimitive)
                {
                    MarshalPrimitiveToNative(field.GetValue(AObject), ABuffer, ref Offset);
                }
                else if (fieldType.IsValueType)
                {
                    // The nested struct is only read here, so passing its boxed copy is enough and
                    // no write-back is needed.
                    InternalStructureToPtr(field.GetValue(AObject), ABuffer, ref Offset);
                }
                else if (fieldType.IsClass && fieldType.Equals(typeof(string)))
                {
                    // For pointer-style strings this allocates memory, and DestroyStructure, or
                    // StructureToPtr with DeleteOld set, must later free it.
                    MarshalStringToNative(AObject, field, ABuffer, ref Offset);
                }
                else if (fieldType.IsArray)
                {
                    MarshalArrayToNative(AObject, field, ABuffer, ref Offset);
                }
                else
                {
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AObject.GetType().ToString());
                }
            }
        }

        /// <summary>
        /// Builds a one-dimensional array from SizeConst consecutive primitive slots. The field
        /// must carry a MarshalAs attribute whose value is ByValArray; otherwise nothing is read
        /// and an exception is thrown.
        /// </summary>
        [TMethod(38u)]
        public static Array MarshalArrayFromNative(object AObject, FieldInfo AField, IntPtr ABuffer, ref int Offset)
        {
            object[] attributes = AField.GetCustomAttributes(typeof(MarshalAsAttribute), true);
            if ((attributes == null) || (attributes.Length == 0))
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SMissingAttribute"));
            }
            MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
            if (attribute.Value != UnmanagedType.ByValArray)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AField.FieldType.ToString());
            }
            Array array = Array.CreateInstance(AField.FieldType.GetElementType(), attribute.SizeConst);
            if (array.Rank > 1)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidArrayType"));
            }
            int lowerBound = array.GetLowerBound(0);
            int upperBound = array.GetUpperBound(0);
            for (int index = lowerBound; index <= upperBound; index++)
            {
                // Each element advances Offset by its own primitive slot. For example, _cpinfo's
                // two-byte DefaultChar consumes 2 × 4 = 8 bytes in a 32-bit process, which is the
                // figure SizeOfField also reports.
                array.SetValue(MarshalPrimitiveFromNative(AField.FieldType.GetElementType(), ABuffer, ref Offset), index);
            }
            return array;
        }

        /// <summary>
        /// Writes the field's array element by element as primitive slots. The array must be
        /// non-null, single-dimensional and exactly SizeConst long, so a _cpinfo whose arrays were
        /// never created by __Initialize__ fails with SInvalidArrayType.
        /// </summary>
        [TMethod(38u)]
        public static void MarshalArrayToNative(object AObject, FieldInfo AField, IntPtr ABuffer, ref int Offset)
        {
            object[] attributes = AField.GetCustomAttributes(typeof(MarshalAsAttribute), true);
            if ((attributes == null) || (attributes.Length == 0))
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SMissingAttribute"));
            }
            MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
            if (attribute.Value != UnmanagedType.ByValArray)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AObject.GetType().ToString());
            }
            Array valueAsArray = AField.GetValue(AObject) as Array;
            if ((valueAsArray == null) || (valueAsArray.Rank > 1))
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidArrayType"));
            }
            int lowerBound = valueAsArray.GetLowerBound(0);
            int upperBound = valueAsArray.GetUpperBound(0);
            // The length is taken from the bounds: bounds 0 to 11 give 12 elements, which matches
            // LeadByte's SizeConst of 12.
            if (((upperBound - lowerBound) + 1) != attribute.SizeConst)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidArraySize"), AObject.GetType().ToString());
            }
            for (int index = lowerBound; index <= upperBound; index++)
            {
                MarshalPrimitiveToNative(valueAsArray.GetValue(index), ABuffer, ref Offset);
            }
        }

        /// <summary>
        /// Reads one primitive of AType at Offset and returns it boxed. Byte, Int16, Int32, UInt16,
        /// UInt32, Int64, UInt64, Char and IntPtr are supported; any other type code, such as
        /// Boolean or Double, throws SInvalidFieldType.
        /// </summary>
        [TMethod(38u)]
        public static unsafe object MarshalPrimitiveFromNative(Type AType, IntPtr ABuffer, ref int Offset)
        {
            object value = null;
            byte[] buffer = null;
            switch (Type.GetTypeCode(AType))
            {
                case TypeCode.Byte:
                    value = Marshal.ReadByte(ABuffer, Offset);
                    break;

                case TypeCode.Int16:
                    value = Marshal.ReadInt16(ABuffer, Offset);
                    break;

                case TypeCode.Int32:
                    value = Marshal.ReadInt32(ABuffer, Offset);
                    break;

                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    // These four types are read through a scratch buffer of a pointer slot, or of
                    // eight bytes for a 64-bit value, and the offset advances by its length.
                    buffer = new byte[Math.Max(sizeof(IntPtr), Marshal.SizeOf(AType))];
                    Marshal.Copy(new IntPtr((int) (ABuffer + Offset)), buffer, 0, buffer.Length);
                    switch (Type.GetTypeCode(AType))
                    {
                        case TypeCode.UInt16:
                            // BitConverter decodes the leading bytes of the scratch buffer, so a
                            // UInt16 comes from the first two bytes of its pointer-sized slot, and
                            // the remaining bytes are ignored.
                            value = BitConverter.ToUInt16(buffer, 0);
                            break;

                        case TypeCode.UInt32:
                            value = BitConverter.ToUInt32(buffer, 0);
                            break;

                        case TypeCode.UInt64:
                            value = BitConverter.ToUInt64(buffer, 0);
                            break;

                        case TypeCode.Int64:
                            value = BitConverter.ToInt64(buffer, 0);
                            break;
                    }
                    break;

                case TypeCode.Char:
                    // A Char is read as exactly two bytes, so the scratch-buffer length below
                    // advances Offset by 2.
                    buffer = new byte[sizeof(char)];
                    Marshal.Copy(new IntPtr((int) (ABuffer + Offset)), buffer, 0, buffer.Length);
                    value = BitConverter.ToChar(buffer, 0);
                    break;

                case TypeCode.Object:
                    // TypeCode.Object covers every non-primitive type, so this branch accepts only
                    // IntPtr and throws for anything else.
                    if (!AType.Equals(typeof(IntPtr)))
                    {
                        throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AType.ToString());
                    }
                    buffer = new byte[sizeof(IntPtr)];
                    Marshal.Copy(new IntPtr((int) (ABuffer + Offset)), buffer, 0, buffer.Length);
                    // The pointer value is rebuilt from the first four bytes of the slot.
                    value = new IntPtr(BitConverter.ToInt32(buffer, 0));
                    break;

                default:
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AType.ToString());
            }
            // The scratch-buffer length is the step when one was used. In a 32-bit process a
            // UInt16 gives Max(4, 2) = 4, an Int64 gives 8 and a Char gives 2, while Byte, Int16
            // and Int32 read in place and step one pointer slot.
            if (buffer != null)
            {
                Offset += buffer.Length;
            }
            else
            {
                Offset += sizeof(IntPtr);
            }
            return value;
        }

        /// <summary>
        /// Chooses the encoding from the runtime type of AValue rather than from the field's
        /// declared type, so a null AValue fails on GetType. The accepted types and the slot widths
        /// mirror MarshalPrimitiveFromNative.
        /// </summary>
        [TMethod(38u)]
        public static unsafe void MarshalPrimitiveToNative(object AValue, IntPtr ABuffer, ref int Offset)
        {
            byte[] buffer = null;
            switch (Type.GetTypeCode(AValue.GetType()))
            {
                case TypeCode.Byte:
                    Marshal.WriteByte(ABuffer, Offset, (byte) AValue);
                    break;

                case TypeCode.Int16:
                    Marshal.WriteInt16(ABuffer, Offset, (short) AValue);
                    break;

                case TypeCode.UInt16:
                    // Only the two bytes of the UInt16 are copied, while Offset still advances a
                    // full pointer slot. The rest of that slot keeps whatever the buffer already
                    // held there.
                    buffer = BitConverter.GetBytes((ushort) AValue);
                    break;

                case TypeCode.Int32:
                    Marshal.WriteInt32(ABuffer, Offset, (int) AValue);
                    break;

                case TypeCode.UInt32:
                    buffer = BitConverter.GetBytes((uint) AValue);
                    break;

                case TypeCode.Int64:
                    buffer = BitConverter.GetBytes((long) AValue);
                    break;

                case TypeCode.UInt64:
                    buffer = BitConverter.GetBytes((ulong) AValue);
                    break;

                case TypeCode.Char:
                    buffer = BitConverter.GetBytes((char) AValue);
                    break;

                case TypeCode.Object:
                    if (!AValue.GetType().Equals(typeof(IntPtr)))
                    {
                        throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AValue.GetType().ToString());
                    }
                    else
                    {
                        IntPtr ptr = (IntPtr) AValue;
                        // The pointer is encoded as a four-byte int, and Offset then advances
                        // Max(4, sizeof(IntPtr)) bytes.
                        buffer = BitConverter.GetBytes((int) ptr);
                    }
                    break;

                default:
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AValue.GetType().ToString());
            }
            // Only values encoded to a byte array are copied here; Byte, Int16 and Int32 were
            // written in place and still consume a whole pointer slot, matching the reader. A Char
            // takes its two bytes, and every other encoded value at least a pointer slot.
            if (buffer != null)
            {
                Marshal.Copy(buffer, 0, new IntPtr((int) (ABuffer + Offset)), buffer.Length);
                Offset += (Type.GetTypeCode(AValue.GetType()) == TypeCode.Char) ? buffer.Length : Math.Max(buffer.Length, sizeof(IntPtr));
            }
            else
            {
                Offset += sizeof(IntPtr);
            }
        }

        /// <summary>
        /// Reads a string field according to its MarshalAs value. No attribute, or LPWStr, or
        /// LPTStr reads a pointer slot and decodes the UTF-16 text it points to. ByValTStr decodes
        /// an inline fixed-length block. Any other value throws.
        /// </summary>
        [TMethod(38u)]
        public static unsafe string MarshalStringFromNative(object AObject, FieldInfo AField, IntPtr ABuffer, ref int Offset)
        {
            byte[] buffer;
            string text;
            object[] attributes = AField.GetCustomAttributes(typeof(MarshalAsAttribute), true);
            if ((attributes == null) || (attributes.Length == 0))
            {
                text = Marshal.PtrToStringUni(new IntPtr(Marshal.ReadInt32(ABuffer, Offset)));
                Offset += sizeof(IntPtr);
                return text;
            }
            MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
            switch (attribute.Value)
            {
                case UnmanagedType.LPTStr:
                    text = PtrToStringAuto(new IntPtr(Marshal.ReadInt32(ABuffer, Offset)));
                    Offset += sizeof(IntPtr);
                    return text;

                case UnmanagedType.LPWStr:
                    text = Marshal.PtrToStringUni(new IntPtr(Marshal.ReadInt32(ABuffer, Offset)));
                    Offset += sizeof(IntPtr);
                    return text;

                case UnmanagedType.ByValTStr:
                    {
                        // For example, SizeConst 8 with a two-byte system character size reads a
                        // 16-byte block; a negative product is clamped to an empty block.
                        int byteCount = attribute.SizeConst * Marshal.SystemDefaultCharSize;
                        buffer = new byte[(byteCount < 0) ? 0 : byteCount];
                        Marshal.Copy(new IntPtr((int) (ABuffer + Offset)), buffer, 0, buffer.Length);
                        text = DelphiSystem.WideStringOf(buffer);
                        // Pos is treated as one-based and returns 0 when no match is found. For
                        // text "ab\0\0", Pos gives 3 and Substring(0, 2) keeps "ab".
                        int index = DelphiSystem.Pos("\0", text);
                        if (index > 0)
                        {
                            text = text.Substring(0, index - 1);
                        }
                        // The whole SizeConst block is skipped, wherever the terminator was found,
                        // so the next field starts at the same offset the writer used.
                        Offset += buffer.Length;
                        return text;
                    }
            }
            throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AObject.GetType().ToString());
        }

        /// <summary>
        /// Writes a string field according to its MarshalAs value, mirroring
        /// MarshalStringFromNative. Pointer-style strings get a newly allocated NUL-terminated copy
        /// whose address is stored in the slot, while ByValTStr strings are copied into a fixed
        /// inline block. Unsupported MarshalAs values throw.
        /// </summary>
        [TMethod(38u)]
        public static unsafe void MarshalStringToNative(object AObject, FieldInfo AField, IntPtr ABuffer, ref int Offset)
        {
            byte[] buffer;
            string str = AField.GetValue(AObject) as string;
            object[] attributes = AField.GetCustomAttributes(typeof(MarshalAsAttribute), true);
            if ((attributes == null) || (attributes.Length == 0))
            {
                Marshal.WriteInt32(ABuffer, Offset, StringToHGlobalUni(str).ToInt32());
                Offset += sizeof(IntPtr);
                return;
            }
            MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
            switch (attribute.Value)
            {
                case UnmanagedType.LPTStr:
                    Marshal.WriteInt32(ABuffer, Offset, StringToHGlobalAuto(str).ToInt32());
                    Offset += sizeof(IntPtr);
                    return;

                case UnmanagedType.LPWStr:
                    Marshal.WriteInt32(ABuffer, Offset, StringToHGlobalUni(str).ToInt32());
                    Offset += sizeof(IntPtr);
                    return;

                case UnmanagedType.ByValTStr:
                    {
                        // The encoded bytes are cut to byteCount if longer, with no terminator
                        // kept, and left zero-padded if shorter, because destBytes starts as
                        // zeros. A null encoding leaves the whole block zero.
                        buffer = DelphiSystem.WideBytesOf(str);
                        int byteCount = attribute.SizeConst * Marshal.SystemDefaultCharSize;
                        byte[] destBytes = new byte[(byteCount < 0) ? 0 : byteCount];
                        if ((byteCount > 0) && (buffer != null))
                        {
                            int highCnt = buffer.Length;
                            if (highCnt > byteCount)
                            {
                                highCnt = byteCount;
                            }
                            if (highCnt > 0)
                            {
                                TArrayHelper.Copy(buffer, destBytes, highCnt);
                            }
                        }
                        buffer = destBytes;
                        // The full fixed-size block is always written, so the padding bytes also
                        // overwrite whatever the buffer held there before.
                        Marshal.Copy(buffer, 0, new IntPtr((int) (ABuffer + Offset)), buffer.Length);
                        Offset += buffer.Length;
                        return;
                    }
            }
            throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AObject.GetType().ToString());
        }

        /// <summary>
        /// Returns false as soon as any public field is not primitive. A type with no fields at all
        /// returns true.
        /// </summary>
        [TMethod(36u)]
        public static bool PrimitivesOnly(MetaClass Self, Type AType)
        {
            FieldInfo[] info = AType.GetFields();
            for (int I = 0; I < info.Length; I++)
            {
                if (!info[I].FieldType.IsPrimitive)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the byte width of a string or array field from its MarshalAs attribute, and one
        /// pointer slot when there is none. MarshalAs values other than LPWStr, LPTStr, ByValTStr
        /// and ByValArray throw with the declaring type's name.
        /// </summary>
        [TMethod(38u)]
        public static unsafe int SizeOfField(FieldInfo AField)
        {
            int size;
            object[] attributes = AField.GetCustomAttributes(typeof(MarshalAsAttribute), true);
            if ((attributes == null) || (attributes.Length == 0))
            {
                return sizeof(IntPtr);
            }
            MarshalAsAttribute attribute = attributes[0] as MarshalAsAttribute;
            switch (attribute.Value)
            {
                case UnmanagedType.LPWStr:
                case UnmanagedType.LPTStr:
                    size = sizeof(IntPtr);
                    break;

                case UnmanagedType.ByValTStr:
                    // For example, SizeConst 8 with a two-byte system character size gives 16
                    // bytes, the same block the ByValTStr reader and writer move over.
                    size = attribute.SizeConst * Marshal.SystemDefaultCharSize;
                    break;

                case UnmanagedType.ByValArray:
                    // Each array element counts a full pointer slot, or eight bytes for a 64-bit
                    // element, in step with how primitives advance the offset when marshalled.
                    size = attribute.SizeConst * Math.Max(sizeof(IntPtr), Marshal.SizeOf(AField.FieldType.GetElementType()));
                    break;

                default:
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AField.DeclaringType.ToString());
            }
            return size;
        }

        /// <summary>
        /// Frees the string allocations referenced from a buffer laid out as AType, starting at
        /// offset zero. The string slots are expected to hold pointers from StringToHGlobalUni or
        /// StringToHGlobalAuto, since FreeHGlobal throws when a release fails.
        /// </summary>
        [TMethod(38u)]
        public static void DestroyStructure(IntPtr ABuffer, Type AType)
        {
            int Offset = 0;
            InternalDestroyStructure(ABuffer, AType, ref Offset);
        }

        /// <summary>
        /// Commits ASize bytes with VirtualAlloc and turns a zero result into an
        /// OutOfMemoryException, so callers never receive a null pointer. The memory must be
        /// returned with FreeHGlobal.
        /// </summary>
        [TMethod(38u)]
        public static IntPtr AllocHGlobal(int ASize)
        {
            IntPtr memory = WindowsUnit.VirtualAlloc(IntPtr.Zero, (uint) ASize, 0x1000, 4);
            if (memory == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }
            return memory;
        }

        /// <summary>
        /// Releases a whole block obtained from AllocHGlobal, passing size zero. A failed release
        /// throws an Exception carrying the system message for the last Windows error.
        /// </summary>
        [TMethod(38u)]
        public static void FreeHGlobal(IntPtr AValue)
        {
            if (WindowsUnit.VirtualFree(AValue, 0, 0x8000) == false)
            {
                throw new Exception(CFUtilsUnit.SysErrorMessage(DelphiSystem.GetLastError()));
            }
        }

        /// <summary>
        /// The Auto variant decodes UTF-16 up to the first NUL, matching StringToHGlobalAuto, which
        /// writes UTF-16.
        /// </summary>
        [TMethod(38u)]
        public static string PtrToStringAuto(IntPtr AValue)
        {
            return Marshal.PtrToStringUni(AValue);
        }

        /// <summary>
        /// Decodes exactly Size UTF-16 characters starting at AValue.
        /// </summary>
        [TMethod(38u)]
        public static string PtrToStringAuto(IntPtr AValue, int Size)
        {
            return Marshal.PtrToStringUni(AValue, Size);
        }

        /// <summary>
        /// Creates a default instance with Activator and fills it from offset zero. For a struct
        /// type the boxed instance is filled in place and returned boxed, and array fields receive
        /// new arrays of their SizeConst length.
        /// </summary>
        [TMethod(38u)]
        public static object PtrToStructure(IntPtr ABuffer, Type AType)
        {
            int Offset = 0;
            object result = Activator.CreateInstance(AType);
            InternalPtrToStructure(result, ABuffer, AType, ref Offset);
            return result;
        }

        /// <summary>
        /// Sums the field widths the walkers use. For _cpinfo in a 32-bit process: MaxCharSize 4,
        /// DefaultChar 2 × 4 = 8 and LeadByte 12 × 4 = 48, for a total of 60 bytes. A buffer passed
        /// to StructureToPtr needs at least this many bytes.
        /// </summary>
        [TMethod(38u)]
        public static unsafe int SizeOf(Type AType)
        {
            if (AType.IsAutoLayout)
            {
                throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidLayout"), AType.ToString());
            }
            int Result = 0;
            FieldInfo[] info = AType.GetFields();
            for (int I = 0; I < info.Length; I++)
            {
                Type FieldType = info[I].FieldType;
                if (FieldType.IsPrimitive)
                {
                    if (Type.GetTypeCode(FieldType) == TypeCode.Char)
                    {
                        Result += sizeof(char);
                    }
                    else
                    {
                        Result += Math.Max(sizeof(IntPtr), Marshal.SizeOf(FieldType));
                    }
                }
                else if (FieldType.IsValueType)
                {
                    // Nested structs add their own recursive sum, just as the walkers recurse into
                    // them with the shared Offset.
                    Result += SizeOf(FieldType);
                }
                else if (FieldType.IsClass && FieldType.Equals(typeof(string)))
                {
                    Result += SizeOfField(info[I]);
                }
                else if (FieldType.IsArray)
                {
                    Result += SizeOfField(info[I]);
                }
                else
                {
                    throw new ArgumentException(DelphiSystem.ew(typeof(CFUtilsUnit), "Borland.Vcl.CFUtils:SInvalidFieldType"), AType.ToString());
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the same NUL-terminated wide-character buffer as StringToHGlobalUni, not a
        /// single-byte encoding.
        /// </summary>
        [TMethod(38u)]
        public static IntPtr StringToHGlobalAnsi(string AValue)
        {
            return StringToHGlobalUni(AValue);
        }

        [TMethod(38u)]
        public static IntPtr StringToHGlobalAuto(string AValue)
        {
            return StringToHGlobalUni(AValue);
        }

        /// <summary>
        /// A NUL is appended before encoding so that PtrToStringUni can find the end; "ab"
        /// therefore becomes the encoded form of "ab\0". The block comes from AllocHGlobal and must
        /// be released with FreeHGlobal.
        /// </summary>
        [TMethod(38u)]
        public static IntPtr StringToHGlobalUni(string AValue)
        {
            IntPtr hGlobal;
            byte[] buffer = DelphiSystem.WideBytesOf(AValue + "\0");
            hGlobal = AllocHGlobal((buffer == null) ? 0 : buffer.Length);
            Marshal.Copy(buffer, 0, hGlobal, (buffer == null) ? 0 : buffer.Length);
            return hGlobal;
        }

        /// <summary>
        /// Writes AObject into the buffer from offset zero. With DeleteOld set, the string
        /// allocations already stored there are freed first, using AObject's type to find them, so
        /// the buffer must already hold a structure of that same type written earlier.
        /// </summary>
        [TMethod(38u)]
        public static void StructureToPtr(object AObject, IntPtr ABuffer, bool DeleteOld)
        {
            int Offset = 0;
            if (DeleteOld)
            {
                DestroyStructure(ABuffer, AObject.GetType());
            }
            InternalStructureToPtr(AObject, ABuffer, ref Offset);
        }
    }
}

namespace Borland.Delphi
{
    /// <summary>
    /// An enum attribute that records an inclusive minimum, a maximum and a base type. All three
    /// are fixed in the constructor and exposed as read-only properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum), TUnitName("Borland.Delphi.System")]
    public class TInt32SubrangeAttribute : TSubrangeAttribute
    {
        private int FMinValue;
        private int FMaxValue;
        private Type FBaseType;

        public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType)
        {
            this.FMinValue = AMinValue;
            this.FMaxValue = AMaxValue;
            this.FBaseType = ABaseType;
        }

        public int MinValue
        {
            get
            {
                return this.FMinValue;
            }
        }

        public int MaxValue
        {
            get
            {
                return this.FMaxValue;
            }
        }

        public Type BaseType
        {
            get
            {
                return this.FBaseType;
            }
        }

        /// <summary>
        /// A class-reference object for the attribute. Its constructor records the attribute's type
        /// handle and links to the parent metaclass's shared Instance.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : TSubrangeAttribute.MetaClass
        {
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TInt32SubrangeAttribute).TypeHandle;
                this.FClassParent = TSubrangeAttribute.MetaClass.Instance;
            }

            /// <summary>
            /// A single shared metaclass object is created when this nested type is initialized.
            /// </summary>
            public static TInt32SubrangeAttribute.MetaClass Instance = new TInt32SubrangeAttribute.MetaClass();

            /// <summary>
            /// Builds a new attribute from the given bounds and base type, through the metaclass
            /// rather than a direct constructor call.
            /// </summary>
            public virtual object Create(int AMinValue, int AMaxValue, Type ABaseType)
            {
                return new TInt32SubrangeAttribute(AMinValue, AMaxValue, ABaseType);
            }
        }
    }

    /// <summary>
    /// An attribute for fields that carries no data of its own, so only its presence on a field is
    /// significant.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field), TUnitName("Borland.Delphi.System")]
    public class TResourceKeyStringAttribute : Attribute
    {
        /// <summary>
        /// A class-reference object that records the attribute's type handle and creates new
        /// instances on request.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : Borland.Delphi.MetaClass
        {
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
            }

            public static TResourceKeyStringAttribute.MetaClass Instance = new TResourceKeyStringAttribute.MetaClass();

            public virtual object Create()
            {
                return new TResourceKeyStringAttribute();
            }
        }
    }
}

namespace Borland.VclCF
{
    /// <summary>
    /// A code-page record in sequential, one-byte-packed layout: a uint followed by two
    /// fixed-length byte arrays of 2 and 12 elements. Because the arrays are reference fields, a
    /// default value leaves them null until __Initialize__ runs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct _cpinfo
    {
        public uint MaxCharSize;
        [Borland.Vcl.MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public byte[] DefaultChar;
        [Borland.Vcl.MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
        public byte[] LeadByte;

        /// <summary>
        /// Creates arrays of exactly the declared SizeConst lengths. Writing the struct through
        /// MarshalArrayToNative needs these lengths, or it throws.
        /// </summary>
        public void __Initialize__()
        {
            this.LeadByte = new byte[12];
            this.DefaultChar = new byte[2];
        }

        /// <summary>
        /// Copying the struct copies only the array references, so this replaces them with
        /// independent clones. After that, changes to one copy no longer show in the other.
        /// </summary>
        public void CloneArrays()
        {
            this.LeadByte = (byte[]) this.LeadByte.Clone();
            this.DefaultChar = (byte[]) this.DefaultChar.Clone();
        }

        /// <summary>
        /// When the runtime initializes _cpinfo, the Windows unit's class constructor is run first
        /// through the helper.
        /// </summary>
        static _cpinfo()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(WindowsUnit).TypeHandle);
        }
    }
}
