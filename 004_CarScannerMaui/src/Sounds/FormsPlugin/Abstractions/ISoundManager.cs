/*
 * Contract for a sound player with playback control, volume, file name and completion event.
 */
namespace Sounds.FormsPlugin.Abstractions;

public interface ISoundManager
{
    Task Play();

    Task Stop();

    Task Pause();

    Task Volume(double volume);

    string Filename { get; set; }

    event EventHandler FinishedPlaying;

    bool IsPlaying { get; }
}
