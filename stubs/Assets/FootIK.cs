// Stand-in for the FootIK asset: a component the customers require; feet are not animated here.
using UnityEngine;

public class FootIK : MonoBehaviour {}
