/*
 * Sound groups that SoundCheck.On and Off take: 1 is background music, anything else effects.
 */
public class SoundName
{
	public const int BGM = 1;
	public const int ButtonSound = 2;
}
