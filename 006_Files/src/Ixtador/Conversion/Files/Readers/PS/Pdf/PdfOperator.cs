/*
 * One content-stream operator: its OperatorType plus its operands kept as raw strings in the order
 * they are added.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System.Collections.Generic;
    using System.Globalization;

    internal sealed class PdfOperator
    {
        private OperatorType typeOfOperator;
        private IList<string> operandsList;

        public OperatorType TypeOfOperator
        {
            get
            {
                return typeOfOperator;
            }
        }

        public IList<string> OperandsList
        {
            get
            {
                return operandsList;
            }
        }

        /// <summary>
        /// Leaves TypeOfOperator at the enum's default value.
        /// </summary>
        public PdfOperator()
        {
            this.operandsList = new List<string>();
        }

        public PdfOperator(OperatorType typeOfOperator)
        {
            this.typeOfOperator = typeOfOperator;
            this.operandsList = new List<string>();
        }

        /// <summary>
        /// Produces the operator type in angle brackets followed by the operand count, for example
        /// two operands give "nOperands = 2".
        /// </summary>
        public override string ToString()
        {
            return "<" + typeOfOperator.ToString() + "> nOperands = " + operandsList.Count.ToString(CultureInfo.InvariantCulture);
        }
    }
}
