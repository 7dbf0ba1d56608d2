/*
 * Holds the raw register value and builds a reflection-driven text dump for status types. ToString
 * finds each public property marked with PrintOptions and renders it as a row with three parts:
 * the label, the value in hex and binary, and a meaning chosen by the attribute's MeaningSource.
 */
using System;
using System.Reflection;
using System.Text;
using System.Linq;

namespace BELBERIA.FwStatusParsing
{
    public abstract class Status
    {
        /// <summary>
        /// The raw register word that derived classes slice into fields; it is set once, by the
        /// constructor.
        /// </summary>
        protected uint value;

        public Status(uint value)
        {
            this.value = value;
        }

        /// <summary>
        /// String format used to display the values
        /// </summary>
        public virtual string Name
        {
            // A composite format with two slots: a label left-aligned in 30 characters, then the
            // value in uppercase hex.
            get { return "{0, -30}0x{1:X}"; }
        }

        public override string ToString()
        {
            var ret = new StringBuilder();
            ret.AppendLine();
            var properties = GetType().GetProperties().ToList();
            // Keeps only properties that carry PrintOptions, inherited attributes included, so
            // computed helpers such as IsInOperational stay out of the table.
            properties = properties.Where(p => p.GetCustomAttributes(typeof (PrintOptions), true).Any()).ToList();
            // The header uses the same 40/20/65 column widths as the rows built by GetString, so
            // the columns line up.
            ret.AppendFormat("\t{0,-40} {1,-20} {2,-65}\n", string.Empty, "Value:", "Meaning:");
            foreach (PropertyInfo property in properties)
            {
                var str = GetString(property);
                ret.AppendFormat(str);
            }
            return ret.ToString();
        }

        private string GetString(PropertyInfo property)
        {
            // Single throws if a property carries more than one PrintOptions; the filter in
            // ToString ensures there is at least one.
            var atr = property.GetCustomAttributes(typeof (PrintOptions), true).Single() as PrintOptions;
            if (atr == null)
                throw new NullReferenceException();
            var label = atr.Label;
            var sValue = GetPropertyValueString(property);
            var sMeaning = GetMeaningString(property, atr);
            var final = string.Format("\t{0,-40} {1,-20} {2,-65}\n", label, sValue, sMeaning);
            return final;
        }

        private string GetMeaningString(PropertyInfo property, PrintOptions attr)
        {
            dynamic val = property.GetValue(this, null);
            switch (attr.MeaningSource)
            {
                case PrintOptions.MeaningSourceTypes.DescriptionDictionary:
                    return GetDescription(property);
                case PrintOptions.MeaningSourceTypes.Bool:
                    // The comparison is resolved at run time on the boxed byte, so any nonzero
                    // value prints True.
                    return (val != 0).ToString();
                case PrintOptions.MeaningSourceTypes.Byte:
                default:
                    return "N/A";
            }
        }

        private string GetDescription(PropertyInfo property)
        {
            // Needs exactly one Descriptions attribute, which may be of a derived type; having
            // none or several makes Single throw.
            var descriptions = property.GetCustomAttributes(typeof(Descriptions), true).OfType<Descriptions>().Single();
            return descriptions.GetDescription(property.GetValue(this, null));
        }

        private string GetPropertyValueString(PropertyInfo property)
        {
            object val = property.GetValue(this, null);
            if (val is byte)
            {
                val = (byte) val;
                var base2 = Convert.ToString((byte) val, 2);
                // The byte 5 renders as "0x05", with the hex padded to six places, followed by "
                // (101b)".
                return string.Format("0x{0,-6:X2} ({1}b)", val, base2);
            }
            // Values that are not bytes fall back to their own ToString.
            return val.ToString();
        }
    }
}
