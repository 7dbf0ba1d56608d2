// Stand-in for Common's field value conversions (little-endian bytes <-> typed values), used by Frame.Get/Set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Communication
{
    /// <summary>Converts field bytes (little-endian) to and from typed values.</summary>
    public static class FieldCodec
    {
        public static ulong ToULong(byte[] data)
        {
            ulong v = 0;
            if (data == null) return 0;
            for (int i = Math.Min(data.Length, 8) - 1; i >= 0; i--)
                v = (v << 8) | data[i];
            return v;
        }

        /// <summary>Little-endian bytes of value, size bytes long (size &lt; 0: 8 bytes).</summary>
        public static byte[] ToBytes(ulong value, int size)
        {
            if (size < 0) size = 8;
            var b = new byte[size];
            for (int i = 0; i < size && i < 8; i++)
                b[i] = (byte)(value >> (8 * i));
            return b;
        }

        /// <summary>Value of type t read from field bytes.</summary>
        public static object FromBytes(Type t, byte[] data)
        {
            if (data == null) data = new byte[0];
            var nt = Nullable.GetUnderlyingType(t);
            if (nt != null) t = nt;

            if (t == typeof(byte[])) return (byte[])data.Clone();
            if (t == typeof(string)) return Encoding.ASCII.GetString(data).TrimEnd('\0');
            if (t == typeof(List<byte>) || t == typeof(IEnumerable<byte>) || t == typeof(IList<byte>) || t == typeof(ICollection<byte>))
                return new List<byte>(data);
            if (t == typeof(float))
            {
                var b = new byte[4]; Array.Copy(data, b, Math.Min(4, data.Length));
                return BitConverter.ToSingle(b, 0);
            }
            if (t == typeof(double))
            {
                if (data.Length <= 4) return (double)(float)FromBytes(typeof(float), data);
                var b = new byte[8]; Array.Copy(data, b, Math.Min(8, data.Length));
                return BitConverter.ToDouble(b, 0);
            }
            if (t.IsArray)
            {
                var et = t.GetElementType();
                int es = ElementSize(et);
                int n = data.Length / es;
                var arr = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++)
                {
                    var part = new byte[es];
                    Array.Copy(data, i * es, part, 0, es);
                    arr.SetValue(FromBytes(et, part), i);
                }
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0];
                var arr = (Array)FromBytes(et.MakeArrayType(), data);
                var list = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var o in arr) list.Add(o);
                return list;
            }

            ulong v = ToULong(data);
            if (t == typeof(bool)) return v != 0;
            if (t.IsEnum) return Enum.ToObject(t, v);
            return FromULong(t, v);
        }

        private static object FromULong(Type t, ulong v)
        {
            unchecked
            {
                if (t == typeof(byte)) return (byte)v;
                if (t == typeof(sbyte)) return (sbyte)v;
                if (t == typeof(ushort)) return (ushort)v;
                if (t == typeof(short)) return (short)v;
                if (t == typeof(uint)) return (uint)v;
                if (t == typeof(int)) return (int)v;
                if (t == typeof(ulong)) return v;
                if (t == typeof(long)) return (long)v;
                if (t == typeof(char)) return (char)v;
                if (t == typeof(decimal)) return (decimal)v;
            }
            throw new NotSupportedException("Field type " + t.Name + " is not supported.");
        }

        private static int ElementSize(Type et)
        {
            if (et.IsEnum) et = Enum.GetUnderlyingType(et);
            if (et == typeof(byte) || et == typeof(sbyte) || et == typeof(bool)) return 1;
            if (et == typeof(ushort) || et == typeof(short) || et == typeof(char)) return 2;
            if (et == typeof(uint) || et == typeof(int) || et == typeof(float)) return 4;
            if (et == typeof(ulong) || et == typeof(long) || et == typeof(double)) return 8;
            throw new NotSupportedException("Array element type " + et.Name + " is not supported.");
        }

        /// <summary>Bytes of a typed value; size is the field size (-1 for a variable field).</summary>
        public static byte[] ToBytes(object value, int size)
        {
            if (value == null) return new byte[Math.Max(0, size)];
            var t = value.GetType();
            if (value is byte[]) return (byte[])((byte[])value).Clone();
            if (value is string) return Encoding.ASCII.GetBytes((string)value);
            if (value is IEnumerable<byte>) return ((IEnumerable<byte>)value).ToArray();
            if (value is float) return BitConverter.GetBytes((float)value);
            if (value is double) return size == 4 ? BitConverter.GetBytes((float)(double)value) : BitConverter.GetBytes((double)value);
            if (value is bool) return ToBytes((bool)value ? 1UL : 0UL, size);
            if (t.IsArray || value is System.Collections.IList)
            {
                var list = new List<byte>();
                foreach (var o in (System.Collections.IEnumerable)value)
                {
                    var et = o.GetType();
                    list.AddRange(ToBytes(o, ElementSize(et)));
                }
                return list.ToArray();
            }
            ulong v;
            unchecked
            {
                if (t.IsEnum) v = EnumToULong(value);
                else if (value is sbyte) v = (ulong)(long)(sbyte)value;
                else if (value is short) v = (ulong)(long)(short)value;
                else if (value is int) v = (ulong)(long)(int)value;
                else if (value is long) v = (ulong)(long)value;
                else if (value is char) v = (char)value;
                else v = Convert.ToUInt64(value);
            }
            return ToBytes(v, size < 0 ? 8 : size);
        }

        private static ulong EnumToULong(object value)
        {
            var ut = Enum.GetUnderlyingType(value.GetType());
            unchecked
            {
                if (ut == typeof(sbyte) || ut == typeof(short) || ut == typeof(int) || ut == typeof(long))
                    return (ulong)Convert.ToInt64(value);
            }
            return Convert.ToUInt64(value);
        }
    }
}
