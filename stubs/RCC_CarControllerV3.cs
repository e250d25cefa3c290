// Stand-in for the car physics asset's controller: it holds the inputs, lights, indicators and the
// car's figures, and simulates nothing; speed and RPM are the physics', so the host sets them.
using System;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	public enum IndicatorsOn { Off, Right, Left }

	public bool			lowBeamHeadLightsOn;
	public bool			highBeamHeadLightsOn;
	public IndicatorsOn	indicatorsOn;
	/// <summary>Runs 0..1 while the indicators are on.</summary>
	public float		indicatorTimer;

	public float		steerInput;
	public float		gasInput;
	public float		brakeInput;
	public float		handbrakeInput;

	public float		speed;
	public float		engineRPM;
	public float		maxspeed;
	public float		engineTorque;
	public float		steerAngle;

	public Action		onImpact;

	void Update() {
		indicatorTimer	=	indicatorsOn == IndicatorsOn.Off ? 0 : Mathf.Repeat(indicatorTimer + Time.deltaTime, 1);
	}

	void OnCollisionEnter(Collision collision) {
		if (onImpact != null) {
			onImpact();
		}
	}

}
