/// <summary>
/// Static sound-on flag, kept across scene rebuilds because nothing in Scene.Build resets it.
/// </summary>
public class soundonoff {
	public static bool soundon = true;
}
