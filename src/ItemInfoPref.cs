/// <summary>
/// Four item counters, each reset to zero when the object is constructed.
/// </summary>
public class ItemInfoPref 
{
	public int hpUpCount;
	public int continueCount;
	public int hpRecoveryCount;
	public int coinBoostCount;

	public ItemInfoPref() 
	{
		this.hpUpCount = 0;
		this.continueCount = 0;
		this.hpRecoveryCount = 0;
		this.coinBoostCount = 0;
	}
}//Class end
