// Stand-in for the Echo particle FX asset (EchoPFX): an effect on a tagged object that is started and stopped.
public class EchoPFX
{
	public string target, effect;
	public bool playing;

	public EchoPFX(string target, string effect) { this.target = target; this.effect = effect; }
	public void Start() { playing = true; }
	public void Stop() { playing = false; }
}
