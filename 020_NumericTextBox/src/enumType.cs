namespace NumericTextBox
{
	/// <summary>
	/// The outcome of checking the text of a NumericTextBox.
	/// </summary>
	public enum enumType
	{
		noError,
		emptyText,
		notFloat,
		notInteger,
		negativeInteger,
		limitalValue,
		zero
	}
}
