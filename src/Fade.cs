/// <summary>
/// The direction of MusicManager.FadeAudio: In rises to the music volume, Out falls to silence.
/// </summary>
public enum Fade
{
    In,
    Out
}
