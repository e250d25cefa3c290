// The three scenes as the editor would hold them: each is built inactive, wired as the inspector
// would, then activated. Fields keep what the player sees and touches.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using soltaLix;
using soltaLix.Builder;
using soltaLix.CityDriving;
using soltaLix.CityDriving.Button;
using soltaLix.CityDriving.Helper;
using soltaLix.CityDriving.Panel;
using soltaLix.Tool;
using soltaLix.Tool.Button;
using soltaLix.Tween;
using soltaLix.xCommon;
using soltaLix.xDictionary;
using static Example.Host;

namespace Example {

	/// <summary>
	/// Scene 0: the menu.
	/// </summary>
	public class MenuScene {

		public ButtonFreeMode		freeMode;
		public ButtonDemoLevel		demo;
		/// <summary>
		/// Three buttons, one per mission id 0..2.
		/// </summary>
		public ButtonMission[]		missions	=	new ButtonMission[3];
		public MnPopMission			popMission;
		public Dropdown				camera, control, layout, quality, language;
		public ToggleEffect			effect;
		public ToggleMusic			music;
		public InfoShowcase			showcase;
		public OfferTimer			offerTimer;
		public GameObject			offer;

		/// <summary>
		/// The root stays inactive while everything is wired and is switched on last, so no
		/// component runs Awake or OnEnable against half-set fields.
		/// </summary>
		public MenuScene() {

			Transform	root	=	new GameObject("Menu").transform;
			root.gameObject.SetActive(false);

			freeMode	=	Add<ButtonFreeMode>("buttonFreeMode", root);
			demo		=	Add<ButtonDemoLevel>("buttonDemo", root);

			for (int i = 0; i < missions.Length; i++) {
				// index i ties the button to mission id i.
				ButtonMission	button	=	missions[i]	=	Add<ButtonMission>("buttonMission" + i, root);
				button.index		=	i;
				button.textHeader	=	Add<Text>("header", button.transform);
				button.imageMission	=	Add<Image>("image", button.transform);
				button.refLock		=	Child("lock", button.transform);
				button.refScore		=	Child("score", button.transform);
				// textScore sits under refScore, so hiding refScore hides the score as well.
				button.textScore	=	Add<Text>("textScore", button.refScore.transform);
			}

			popMission	=	Add<MnPopMission>("popMission", root);
			popMission.headerMission	=	Add<Text>("header", popMission.transform);
			popMission.infoMission		=	Add<Text>("info", popMission.transform);
			popMission.imageMission		=	Add<Image>("image", popMission.transform);
			popMission.bgMission		=	Add<Image>("bg", popMission.transform);

			// Outer and Inner are the same strings the driving scene's keyCamera maps to 0 and 1.
			camera		=	MakeDropdown<DropdownCamera>("camera", root, new List<string> { "Outer", "Inner" });
			control		=	MakeDropdown<DropdownControl>("control", root, new List<string> { "Gyro", "Steering wheel", "Buttons", "Hardware" });
			layout		=	MakeDropdown<DropdownLayout>("layout", root, new List<string> { "Left", "Right" });
			// Options come straight from QualitySettings.names, so option i shows quality name i.
			quality		=	MakeDropdown<DropdownQuality>("quality", root, new List<string>(QualitySettings.names));
			// The language dropdown starts with no options.
			language	=	MakeDropdown<DropdownLanguage>("language", root, new List<string>());

			effect		=	Add<ToggleEffect>("toggleEffect", root);
			effect.checkmark	=	Child("checkmark", effect.transform);
			music		=	Add<ToggleMusic>("toggleMusic", root);
			music.checkmark		=	Child("checkmark", music.transform);

			showcase	=	Add<InfoShowcase>("showcase", root);
			showcase.textName	=	Add<Text>("name", showcase.transform);
			showcase.openURL	=	Add<OpenURL>("link", showcase.transform);
			showcase.loadSprite	=	new WwwLoadSprite[2];
			for (int i = 0; i < 2; i++) {
				showcase.loadSprite[i]	=	Add<Image>("image" + i, showcase.transform).gameObject.AddComponent<WwwLoadSprite>();
			}

			offer		=	Child("offer", root);
			// The timer text sits under offer, and its target is offer itself.
			offerTimer	=	Add<Text>("offerTimer", offer.transform).gameObject.AddComponent<OfferTimer>();
			offerTimer.target	=	offer;

			Child("profile", root).AddComponent<CustomProfile>();

			root.gameObject.SetActive(true);

		}

	}

	/// <summary>
	/// Scene 3: the garage.
	/// </summary>
	public class GarageScene {

		public MnGarage			mnGarage;
		public IndexBody		indexBody;
		public PowersPanel		powers;
		public GridButtonWheel	wheels;
		public GridButtonColor	colors;
		public GridButton		grid;
		public UnlockBody		unlockBody;
		public AddCash			addCash;

		public GarageScene() {

			Transform	root	=	new GameObject("Garage").transform;
			root.gameObject.SetActive(false);

			mnGarage	=	Add<MnGarage>("garage", root);
			// The template goes in builderPrefab; the BuilderData under buildPivot is a separate
			// object.
			mnGarage.builderPrefab	=	garageBuilder;
			mnGarage.buildPivot		=	Child("buildPivot", root).transform;
			mnGarage.builderData	=	Add<BuilderData>("builder", mnGarage.buildPivot);
			mnGarage.refObjPrice	=	Child("price", root);
			mnGarage.textPrice		=	Add<Text>("textPrice", mnGarage.refObjPrice.transform);
			mnGarage.refUnlockBody	=	Child("unlockBody", root);
			mnGarage.bodyTemp		=	new soltaLix.Save.SvAssetBody();

			// The same panel is kept both here and in mnGarage.
			powers	=	mnGarage.powersPanel	=	Add<PowersPanel>("powers", root);
			// PrintGarage reads infos 0 and 1, then labels 0, 1 and 2, printing 1 as torque and 2
			// as steer.
			powers.infos	=	Texts("info", powers.transform, 2);
			powers.labels	=	Texts("label", powers.transform, 3);
			powers.sliders	=	new Slider[3];
			for (int i = 0; i < 3; i++) {
				powers.sliders[i]	=	Add<Slider>("slider" + i, powers.transform);
			}
			// An empty array rather than null.
			powers.licences	=	new GameObject[0];

			// The wheel and colour grids are children of refUnlockBody, so they show and hide with
			// it; the body grid sits at the root.
			wheels	=	mnGarage.gridButtonWheel	=	Add<GridButtonWheel>("gridWheel", mnGarage.refUnlockBody.transform);
			// Grid keys match the part database keys Wheel, Color and Body.
			wheels.key		=	"Wheel";
			wheels.prefab	=	buttonWheel;
			colors	=	mnGarage.gridButtonColor	=	Add<GridButtonColor>("gridColor", mnGarage.refUnlockBody.transform);
			colors.key		=	"Color";
			colors.prefab	=	buttonColor;
			grid	=	Add<GridButton>("gridBody", root);
			grid.key		=	"Body";
			grid.prefab		=	buttonAsset;

			indexBody	=	Add<IndexBody>("indexBody", root);
			indexBody.key	=	"Body";
			unlockBody	=	Add<UnlockBody>("unlockBody", root);
			addCash		=	Add<AddCash>("addCash", root);

			root.gameObject.SetActive(true);

		}

	}

	/// <summary>
	/// Scene 4: driving, with the free and the mission content, the HUD and the result windows.
	/// </summary>
	public class DrivingScene {

		public MnScene			mnScene;
		public MnMission		mnMission;
		public MnAvatar			mnAvatar;
		public MnCamera			mnCamera;
		public MnControlUI		controlUI;
		public MnResultUI		resultUI;
		public GameObject		missionFree;
		public GameObject[]		mission	=	new GameObject[3];
		public AreaPark			areaPark;
		public AreaWait			areaWait;
		public Collider			triggerGps, triggerLightRed, triggerWay, wall;
		public HudGPS			hudGps;
		public SensorUI			sensorUI;
		public PanelRPM			panelRPM;
		public PanelSpeed		panelSpeed;
		public ButtonCamera		buttonCamera;
		public ButtonLight		buttonLight;
		public ButtonSignal		signalLeft, signalRight;
		public ButtonSiren		siren;
		public ButtonSeatbelt	seatbelt;
		public ButtonPause		pause;
		public AddExtraTime		extraTime;
		public AiVehicle		traffic;
		public Teleporter		teleporter;
		public TrafficLightGroup	lights;

		public DrivingScene() {

			Transform	root	=	new GameObject("Driving").transform;
			root.gameObject.SetActive(false);

			mnCamera	=	Add<MnCamera>("camera", root);
			mnCamera.pivotCamera	=	Child("pivot", mnCamera.transform).transform;
			// Two empty slots.
			mnCamera.point			=	new Transform[2];
			mnCamera.unparent		=	new Transform[0];
			mnCamera.refPoint		=	new GameObject[0];
			// Outer gives 0 and Inner gives 1, the same numbers RefBody's keyCamera uses for its
			// outer and inner camera transforms.
			mnCamera.keyCamera		=	new StringByte { _dictionary = new[] {
				new StringByte.Pair { key = "Outer", value = 0 }, new StringByte.Pair { key = "Inner", value = 1 } } };

			Transform	manager	=	Child("manager", root).transform;
			mnScene		=	manager.gameObject.AddComponent<MnScene>();
			mnMission	=	manager.gameObject.AddComponent<MnMission>();
			// The mission manager, the avatar manager and the gyro input are all added disabled.
			mnMission.enabled	=	false;
			// The spawn point is 20 behind the origin, where the mission points start.
			mnMission.pointSpawn	=	Child("spawn", root, new Vector3(0, 0, -20)).transform;
			mnAvatar	=	manager.gameObject.AddComponent<MnAvatar>();
			mnAvatar.enabled	=	false;
			manager.gameObject.AddComponent<soltaLix.xInput.MnInputGyro>().enabled	=	false;

			// The order matters: BuildMissions reads mnScene, set above, and resultUI, set in
			// BuildResult.
			BuildHud(root);
			BuildResult(root);
			BuildMissions(root);
			BuildCity(root);

			root.gameObject.SetActive(true);

		}

		void BuildHud(Transform root) {

			Transform	hud	=	Child("hud", root).transform;
			controlUI	=	hud.gameObject.AddComponent<MnControlUI>();
			controlUI.refTimer		=	Child("timer", hud);
			controlUI.textTimer		=	Add<Text>("textTimer", controlUI.refTimer.transform);
			controlUI.refInfo		=	Child("info", hud);
			controlUI.textInfo		=	Add<Text>("textInfo", controlUI.refInfo.transform);
			controlUI.refDemoStart	=	Child("demoStart", hud);
			controlUI.refCameraInner	=	Child("cameraInner", hud);
			controlUI.consoleInner	=	new[] { Child("consoleInner0", hud), Child("consoleInner1", hud) };
			controlUI.consoleOuter	=	new[] { Child("consoleOuter0", hud), Child("consoleOuter1", hud) };

			controlUI.refSensor		=	Child("sensor", hud);
			// The sensor display starts hidden.
			controlUI.refSensor.SetActive(false);
			sensorUI	=	controlUI.refSensor.AddComponent<SensorUI>();
			// The front and back images are in the same order as the car sensor's front and back
			// points.
			sensorUI.color	=	new[] { Color.red, Color.green };
			sensorUI.image	=	new[] { Add<Image>("front", controlUI.refSensor.transform), Add<Image>("back", controlUI.refSensor.transform) };

			hudGps	=	Add<HudGPS>("gps", hud);
			// refUI is the GPS object itself.
			hudGps.refUI		=	hudGps.gameObject;
			hudGps.textDistance	=	Add<Text>("distance", hudGps.transform);
			hudGps.refArrow		=	Child("arrow", hudGps.transform).transform;
			hudGps.refArrowBack	=	Child("arrowBack", hudGps.transform).transform;

			panelRPM	=	Add<PanelRPM>("rpm", hud);
			panelRPM.valueMax	=	8000;
			panelRPM.tween		=	Needle(panelRPM.transform);
			panelSpeed	=	Add<PanelSpeed>("speed", hud);
			panelSpeed.valueMax	=	200;
			panelSpeed.tween	=	Needle(panelSpeed.transform);

			buttonCamera	=	Add<ButtonCamera>("buttonCamera", hud);
			buttonLight		=	Add<ButtonLight>("buttonLight", hud);
			buttonLight.onChange	=	new soltaLix.xEvent.EventInt();
			signalLeft		=	Signal(hud, -1);
			signalRight		=	Signal(hud, 1);
			siren			=	Add<ButtonSiren>("buttonSiren", hud);
			siren.refObject	=	Child("on", siren.transform);
			seatbelt		=	Add<ButtonSeatbelt>("buttonSeatbelt", hud);
			seatbelt.refObject	=	Child("warning", seatbelt.transform);
			pause			=	Add<ButtonPause>("buttonPause", hud);

		}

		static TweenBase Needle(Transform parent) {

			TweenLocalEuler	tween	=	Add<TweenLocalEuler>("needle", parent);
			// The needle turns from +120° to -120° around z, clamped to that range.
			tween.canWork	=	true;
			tween.isClamped	=	true;
			tween.from		=	new Vector3(0, 0, 120);
			tween.to		=	new Vector3(0, 0, -120);
			return tween;

		}

		static ButtonSignal Signal(Transform hud, int value) {

			// Any value not below 0 gets the name signalRight.
			ButtonSignal	signal	=	Add<ButtonSignal>(value < 0 ? "signalLeft" : "signalRight", hud);
			signal.valueButton	=	value;
			signal.refObject	=	Child("blink", signal.transform);
			signal.onChange		=	new soltaLix.xEvent.EventInt();
			return signal;

		}

		void BuildResult(Transform root) {

			resultUI	=	Add<MnResultUI>("result", root);
			resultUI.refFail		=	Child("wnFail", resultUI.transform);
			resultUI.refSuccess		=	Child("wnSuccess", resultUI.transform);
			resultUI.refDemo		=	Child("wnDemo", resultUI.transform);
			// The extra life and extra time offers live under the fail window.
			resultUI.refExtraLife	=	Child("extraLife", resultUI.refFail.transform);
			resultUI.refExtraTime	=	Child("extraTime", resultUI.refFail.transform);
			extraTime	=	resultUI.refExtraTime.AddComponent<AddExtraTime>();

			// Every value and cash text lives under the success window.
			Transform	wn	=	resultUI.refSuccess.transform;
			resultUI.valueSpeedMax	=	Add<Text>("valueSpeedMax", wn);
			resultUI.cashSpeedMax	=	Add<Text>("cashSpeedMax", wn);
			resultUI.valueDistance	=	Add<Text>("valueDistance", wn);
			resultUI.cashDistance	=	Add<Text>("cashDistance", wn);
			resultUI.valueTime		=	Add<Text>("valueTime", wn);
			resultUI.cashTime		=	Add<Text>("cashTime", wn);
			resultUI.valuePenalty	=	Add<Text>("valuePenalty", wn);
			resultUI.cashPenalty	=	Add<Text>("cashPenalty", wn);
			resultUI.cashMission	=	Add<Text>("cashMission", wn);
			resultUI.cashTotal		=	Add<Text>("cashTotal", wn);
			resultUI.scoreTotal		=	Add<Text>("scoreTotal", wn);
			resultUI.refNewRecord	=	Child("newRecord", wn);
			resultUI.refAnimFinish	=	Child("animFinish", wn);

			// The three windows and the two success overlays start hidden.
			foreach (GameObject window in new[] { resultUI.refFail, resultUI.refSuccess, resultUI.refDemo, resultUI.refNewRecord, resultUI.refAnimFinish }) {
				window.SetActive(false);
			}

		}

		/// <summary>
		/// The free object and one object per mission id, all off until MnScene turns one on.
		/// </summary>
		void BuildMissions(Transform root) {

			missionFree	=	mnScene.missionFree	=	Child("missionFree", root);
			// mnScene.mission is this same array, so filling it below fills MnScene's too.
			mnScene.mission	=	mission;
			// The free mode's GPS goal is 100 ahead.
			Gps(missionFree, new Vector3(0, 0, 100));

			for (int i = 0; i < mission.Length; i++) {
				mission[i]	=	Child("mission" + i, root);
			}

			// Demo and parking: the GPS leads to a bay with a wall behind it.
			areaPark	=	Bay(mission[1]);
			Bay(mission[0]);

			// Route: a GPS trigger, a wait zone, then the way on.
			Transform[]	points	=	Gps(mission[2], new Vector3(0, 0, 50), new Vector3(0, 0, 100), new Vector3(0, 0, 150));
			points[0].gameObject.tag	=	"triggerGPS";
			triggerGps	=	Trigger(points[0].gameObject);
			areaWait	=	points[1].gameObject.AddComponent<AreaWait>();
			// waitTime 3 on the middle point.
			areaWait.waitTime		=	3;
			areaWait.refIndicator	=	Child("indicator", points[1]);
			areaWait.spriteArea		=	points[1].gameObject.AddComponent<SpriteRenderer>();
			areaWait.colors			=	new[] { Color.white, Color.green };
			areaWait.onEnter		=	new UnityEngine.Events.UnityEvent();
			areaWait.onFinish		=	new UnityEngine.Events.UnityEvent();
			// Finishing the wait zone calls resultUI.SetSuccess, which exists because BuildResult
			// ran first.
			areaWait.onFinish.AddListener(resultUI.SetSuccess);
			Trigger(areaWait.gameObject);

			// Every mission object and the free object end up off.
			foreach (GameObject go in mission) {
				go.SetActive(false);
			}
			missionFree.SetActive(false);

		}

		static Transform[] Gps(GameObject parent, params Vector3[] positions) {

			MnGPS	gps	=	parent.AddComponent<MnGPS>();
			gps.points	=	new Transform[positions.Length];
			for (int i = 0; i < positions.Length; i++) {
				gps.points[i]	=	Child("point" + i, parent.transform, positions[i]).transform;
			}
			// Returns the very array the MnGPS holds, not a copy.
			return gps.points;

		}

		AreaPark Bay(GameObject parent) {

			// One GPS point, 30 ahead, which doubles as the bay.
			Transform[]	points	=	Gps(parent, new Vector3(0, 0, 30));
			AreaPark	bay		=	points[0].gameObject.AddComponent<AreaPark>();
			bay.refIndicator	=	Child("indicator", points[0]);
			bay.spriteArea		=	points[0].gameObject.AddComponent<SpriteRenderer>();
			bay.colorArea		=	new[] { Color.white, Color.green };
			// Half-extents of 1.5 and 2.5, so the car's corner triggers at ±0.9 and ±1.9 all fit
			// inside when the car is centred in the bay.
			Trigger(bay.gameObject).size	=	new Vector3(3, 2, 5);

			// The bay ends 2.5 from its centre; a wall 0.5 thick centred at 4 has its near face at
			// 3.75, leaving a gap of 1.25.
			BoxCollider	box	=	Child("wall", points[0], new Vector3(0, 0, 4)).AddComponent<BoxCollider>();
			box.gameObject.layer	=	8;
			box.size	=	new Vector3(4, 2, 0.5f);
			wall	=	box;
			return bay;

		}

		/// <summary>
		/// The city around every mission: a red light, a one-way street, traffic and a teleporter.
		/// </summary>
		void BuildCity(Transform root) {

			Transform	city	=	Child("city", root).transform;
			// The red light trigger sits at z 10 and the one-way trigger at z 20.
			triggerLightRed	=	Trigger(Child("triggerLightRed", city, new Vector3(0, 0, 10)));
			triggerWay		=	Trigger(Child("triggerWay", city, new Vector3(0, 0, 20)));

			lights	=	Add<TrafficLightGroup>("lights", city);
			lights.refs	=	new[] { Child("green0", lights.transform), Child("green1", lights.transform) };
			// The second green starts off.
			lights.refs[1].SetActive(false);

			traffic	=	Add<AiVehicle>("trafficCar", city, new Vector3(5, 0, 0));
			traffic.axRotationMultiplier	=	100;
			traffic.ax	=	new[] { Child("axFront", traffic.transform).transform, Child("axBack", traffic.transform).transform };
			// Its trigger child is named body, the name the teleporter lists in otherNames.
			Trigger(Child("body", traffic.transform));

			teleporter	=	Add<Teleporter>("teleporter", city, new Vector3(5, 0, 200));
			// The teleporter sits at z 200 in lane x 5 and sends back to roadStart at z 0, where
			// the traffic car starts.
			teleporter.pointTeleport	=	Child("roadStart", city, new Vector3(5, 0, 0)).transform;
			teleporter.otherNames		=	new[] { "body" };
			// An empty array, so no tag matches.
			teleporter.otherTags		=	new string[0];
			Trigger(teleporter.gameObject);

		}

	}

}
