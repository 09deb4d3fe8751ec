// A PartMethod told when a MoveUnit is created.
public interface PS_muLifeManager____Interface
{
	void afterCreate(PSMU_LifeManager__RegRequest _request);
}
