/// <summary>
/// The football game's main logic, as far as its advance-draw panel reads it.
/// </summary>
public class mainLogicATwo3 : mainLogicATwo
{
}
