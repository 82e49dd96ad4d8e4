namespace QuaroTo.Custom_Classes
{
    /// <summary>
    /// Explicit values 0 and 1, so default(Packet) is Header.
    /// </summary>
    public enum Packet
    {
        Header = 0,
        Content = 1
    }
}
