/// <summary>
/// The damage that a bullet does to a soldier it hits.
/// </summary>
public class Damage : damage_base
{
}
