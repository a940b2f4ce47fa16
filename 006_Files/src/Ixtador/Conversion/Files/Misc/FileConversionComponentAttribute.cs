/*
 * Marks a class or constructor, more than once if needed, with a conversion kind, a component type
 * and a file extension; all three are fixed in the constructor and exposed read-only.
 */
using System;

namespace Ixtador.Conversion.Files.Misc
{


    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FileConversionComponentAttribute : Attribute
    {
        private Type _toc;
        private string _extension;
        private ConversionType _type;

        public FileConversionComponentAttribute(ConversionType conversionType,Type typeOfComponent, string fileExtension)
        {
            this._toc = typeOfComponent;
            this._extension = fileExtension;
            this._type = conversionType;
        }

        public Type TypeOfComponent
        {
            get { return this._toc; }
        }

        public string Extension
        {
            get { return this._extension; }
        }

        public ConversionType TypeOfConversion
        {
            get { return this._type; }
        }
    }

}
