/// <summary>
/// The game mode, which AppInfo saves as an int and which defaults to Race (0).
/// </summary>
public enum CompetitionType
{
	Race,
	Duel,
	TimeAttack
}
