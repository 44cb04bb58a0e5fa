/// <summary>
/// Data record linking a level to a dress element type, name index and name size.
/// </summary>
public class LevelElement
{
    public int level;
    public TypeOfDressElement typeOfElement;
    public int nameOfElementIndex;
    public float sizeOfName = 1;
}
