/// <summary>
/// An enemy that patrols, hits, is stomped and dies like Boxer.
/// </summary>
public class Feind : Boxer {
}
