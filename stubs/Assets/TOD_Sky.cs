// Stand-in for the Time of Day asset (TOD_Sky): a sky clock that runs while the component updates.
using UnityEngine;

public class TOD_CycleParameters
{
	public float Hour = 12;
}

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	public float DayLengthInMinutes = 1;

	void Update()
	{
		Cycle.Hour = (Cycle.Hour + Time.deltaTime * 24 / (DayLengthInMinutes * 60)) % 24;
	}

	// what `look` shows
	public override string ToString() { return "sky clock " + Cycle.Hour.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " h" + (enabled ? "" : " (stopped)"); }
}
