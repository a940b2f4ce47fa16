/// <summary>
/// Struct pairing a fixed index with a changeable float weight; because it is a value type, calling
/// SetWeight on a copy leaves the original unchanged.
/// </summary>
internal struct IndexWeightPair
{
	private int index;
	private float weight;

	public IndexWeightPair(int index, float weight)
	{
		this.index = index;
		this.weight = weight;
	}

	public int GetIndex()
	{
		return this.index;
	}

	public float GetWeight()
	{
		return this.weight;
	}

	public void SetWeight(float value)
	{
		weight = value;
	}
}
