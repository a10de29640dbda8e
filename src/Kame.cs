/// <summary>
/// An enemy that patrols, hits, is stomped and dies like Penguin.
/// </summary>
public class Kame : Penguin {
}
