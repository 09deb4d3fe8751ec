/// <summary>
/// Notified with its request after a requested object has been made.
/// </summary>
public interface PS_muLifeManager____Interface
{
	void afterCreate(PSMU_LifeManager__RegRequest _request);
}
