/// <summary>
/// An entity with health, damage and a side, which must define how it attacks the player.
/// </summary>
public abstract class NPC : Entity
{
	public bool _isFriendly;
	public int _hp;
	public int _maxHp;
	public int _dmg;

	public abstract void Attack(Player player);
}
