/*
 * Describes how one raw 32-bit reading is decoded and converts it into one or more numbers. A
 * multiple-field type splits the value into bit fields, taken in list order starting from bit 0. A
 * non-integer type divides the value by FractionSize. An integer type returns the value unchanged.
 * The IsSigned flag decides whether the bits are read as int or uint.
 */
using System;
using System.Collections.Generic;

namespace BELBERIA
{
    public class XmlReadingTypeDefinition
    {
        private string _name;
        private bool _isSigned;
        private bool _isInteger;
        private int _fractionSize;
        private bool _showRange;
        private bool _multipleFields;

        /// <summary>
        /// Each entry pairs a field name with its width in bits. The list order sets the bit
        /// positions, starting at bit 0.
        /// </summary>
        private List<Tuple<String, int>> _fieldNameSizeTuple;

        public String Name
        {
            get
            {
                return _name;
            }
        }

        public bool IsSigned
        {
            get
            {
                return _isSigned;
            }
        }

        public bool IsInteger
        {
            get
            {
                return _isInteger;
            }
        }

        public int FractionSize
        {
            get
            {
                return _fractionSize;
            }
        }

        public bool ShowRange 
        { 
            get 
            { 
                return _showRange; 
            } 
        }

        public bool MultipleFields
        {
            get
            {
                return _multipleFields;
            }
        }

        public List<Tuple<String, int>> FieldNameSizeTuple
        {
            get
            {
                return _fieldNameSizeTuple;
            }
        }

        public XmlReadingTypeDefinition(string name, bool isSigned, bool isInteger, int fractionSize, bool showRange, bool multipleFields, List<Tuple<String, int>> namesizeTuple)
        {
            _name = name;
            _isSigned = isSigned;
            _isInteger = isInteger;
            _fractionSize = fractionSize;
            _showRange = showRange;
            _fieldNameSizeTuple = namesizeTuple;
            _multipleFields = multipleFields;
        }

        /// <summary>
        /// Always returns a list: one entry per field when MultipleFields is set, otherwise a
        /// single entry.
        /// </summary>
        public List<double> GetValues(uint currentValue)
        {
            uint CV = currentValue;
            // Reads the same 32 bits as a signed int, so 0xFFFFFFFF becomes -1.
            int CVs = (int)currentValue;

            if (MultipleFields)
            {
                List<double> values = new List<double>();

                uint mask = 0;
                byte skipBits = 0;

                for (int i = 0; i < FieldNameSizeTuple.Count; i++)
                {
                    // Builds a mask with Item2 low bits set; a width of 4 gives 0xF.
                    for (int temp = 0; temp < FieldNameSizeTuple[i].Item2; temp++)
                    {
                        mask = mask << 1;
                        mask = mask | 1u;
                    }
                    if (i > 0)
                    {
                        // The shift is the total width of all earlier fields. Example with widths
                        // 4 and 8 and a value of 0xABC: field 0 uses mask 0xF and gives 12; field
                        // 1 uses skipBits 4 and mask 0xFF0, and 0xAB0 >> 4 gives 171.
                        skipBits = (byte)(skipBits + Convert.ToByte(FieldNameSizeTuple[i - 1].Item2));
                        mask = mask << skipBits;
                    }

                    // Casting the signed int back to uint restores the same bits, so IsSigned does
                    // not change the extracted field values.
                    uint val = IsSigned ? (uint)CVs : CV;
                    val &= mask;
                    // The mask is reset so the next field builds its own mask from zero.
                    mask = 0;
                    if (i > 0)
                    {
                        val = val >> skipBits;
                    }

                    values.Add((double)val);
                }

                return values;
            }
            else if (!IsInteger)
            {
                // Example: 250 with FractionSize 10 gives 25.0, and a signed 0xFFFFFFF6 gives
                // -1.0. Because this is double division, a FractionSize of 0 produces infinity or
                // NaN instead of throwing.
                double value = IsSigned ? (double)CVs : CV;
                value = value / FractionSize;
                return new List<double> { value };
            }
            else
            {
                // The integer path returns the raw value as is. For example, 0xFFFFFFFF gives
                // 4294967295 when unsigned and -1 when signed.
                if (!IsSigned)
                {
                    return new List<double> { CV };
                }
                else
                {
                    return new List<double> { (double)CVs };
                }
            }
        }
    }
}
