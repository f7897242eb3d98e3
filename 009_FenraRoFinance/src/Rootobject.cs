/// <summary>
/// Holds Property1, an array of records each carrying one integer ID.
/// </summary>
public class Rootobject
{
    public IdRecord[] Property1 { get; set; }
}

public class IdRecord
{
    public int ID { get; set; }
}
