using System;
using BELBERIA.FwStatusParsing;

namespace BELBERIA.FwStatusParsing
{
    class PrintOptions : Attribute
    {
        public enum MeaningSourceTypes
        {
            DescriptionDictionary,
            Bool,
            Byte
        }

        public readonly string Label;
        public readonly MeaningSourceTypes MeaningSource;

        public PrintOptions(string label, MeaningSourceTypes meaningSource)
        {
            Label = label;
            MeaningSource = meaningSource;
        }
    }
}
