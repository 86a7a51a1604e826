/// <summary>
/// Units and formats of angles and slopes. It stands in the global namespace because the
/// geodesy and dialog code both use it without a using; the French names are the same units
/// under the names the lat/long editors use.
/// </summary>
public enum AngleUnit
{
    Degree,
    Radian,
    Grads,
    Dms,
    Percentage,
    Régression,
    Zénith,
    Degre_Minute,
    Degre = Degree,
    Degre_Decimal = Degree,
    Degre_Minute_Seconde = Dms
}
