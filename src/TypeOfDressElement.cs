/// <summary>
/// Whether a level element is a dress element (Odeca) or food (Hrana).
/// </summary>
public enum TypeOfDressElement
{
    Odeca,
    Hrana
}
