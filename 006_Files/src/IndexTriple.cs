/// <summary>
/// Holds three integers that are set once by the constructor and returned unchanged by the three
/// getters, in the same order as the constructor arguments.
/// </summary>
internal sealed class IndexTriple
{
	private int vertexNumber;
	private int directionVectorMultiplier;
	private int miterDirectionVectorMultiplier;

	public IndexTriple(int value1, int value2, int value3)
	{
		this.vertexNumber = value1;
		this.directionVectorMultiplier = value2;
		this.miterDirectionVectorMultiplier = value3;
	}

	public int GetFirstIndex()
	{
		return this.vertexNumber;
	}

	public int GetSecondIndex()
	{
		return this.directionVectorMultiplier;
	}

	public int GetThirdIndex()
	{
		return this.miterDirectionVectorMultiplier;
	}
}
