// Stand-in for the Echo particle FX asset (EchoPFX): an effect on a tagged object that is started and stopped; shows nothing.
public class EchoPFX
{
	public EchoPFX(string target, string effect) {}
	public void Start() {}
	public void Stop() {}
}
