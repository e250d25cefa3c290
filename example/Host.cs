// The host's part: what the Unity editor and player would do for the game's scripts. It keeps the
// persistent managers and the prefabs, builds each scene when SceneManager loads it (wired as the
// inspector would), and sends clicks and physics messages. No game logic lives here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using soltaLix;
using soltaLix.Asset;
using soltaLix.Builder;
using soltaLix.CityDriving;
using soltaLix.xDictionary;

namespace Example {

	public static partial class Host {

		/// <summary>
		/// Parent of every template object; Boot keeps it inactive so the templates under it never
		/// run while they sit there.
		/// </summary>
		public static Transform		prefabs;
		/// <summary>
		/// Each scene field is replaced by OnSceneLoaded whenever its scene loads again.
		/// </summary>
		public static MenuScene		menu;
		public static GarageScene	garage;
		public static DrivingScene	driving;
		/// <summary>
		/// Templates that the garage scene hands to its builder and its three button grids.
		/// </summary>
		public static GameObject	garageBuilder, buttonWheel, buttonColor, buttonAsset;

		/// <summary>
		/// Starts the game as the player would: managers, prefabs, then the menu (scene 0).
		/// </summary>
		public static void Boot() {

			EngineStandIn.Reset();

			// Made inactive and kept across scene loads, so the prefab children stay idle yet stay
			// reachable from every scene.
			GameObject	prefabRoot	=	new GameObject("Prefabs");
			prefabRoot.SetActive(false);
			Object.DontDestroyOnLoad(prefabRoot);
			prefabs	=	prefabRoot.transform;

			// The managers are wired while inactive, so their Awake waits for the SetActive(true)
			// below, when every field set here is in place.
			GameObject	managers	=	new GameObject("Managers");
			managers.SetActive(false);
			Object.DontDestroyOnLoad(managers);

			MnAsset	mnAsset	=	managers.AddComponent<MnAsset>();
			// One DBM0 per key; Body, Wheel and Color are the same key strings the builders and
			// grids use. Body 1 costs 500, wheel 1 costs 200 and colour 1 costs 100.
			mnAsset.dbPart	=	new DBM1 { db = new[] {
				Db("Body", MakeBody(0, "Hatch", 0, 1, 90, 1200, 35, 0), MakeBody(1, "Sport", 500, 3, 150, 2400, 40, 1)),
				Db("Wheel", MakeWheel(0, "Basic", 0), MakeWheel(1, "Racing", 200)),
				Db("Color", MakeColor(0, "White", 0, Color.white), MakeColor(1, "Red", 100, Color.red)) } };
			// Mission ids 0, 1 and 2 line up with the three mission buttons and the three mission
			// objects the scenes build.
			mnAsset.dbAsset	=	new DBM1 { db = new[] { Db("Mission",
				MakeMission(0, "Demo", 1, 0, 0, 0),
				MakeMission(1, "Park", 0, 60, 2, 500),
				MakeMission(2, "Route", 1, 90, 1, 300)) } };
			// Two separate objects with the same MakeBuilder layout: one for the avatar, one for
			// the garage preview.
			mnAsset.avatarBase			=	MakeBuilder("AvatarBase");
			garageBuilder				=	MakeBuilder("GarageBuilder");
			// Each lambda sets the same three fields on its own button type, so MakeButton serves
			// all three.
			buttonWheel	=	MakeButton<ButtonWheel>("ButtonWheel", (b, image, iconLock, iconSelection) => { b.image = image; b.iconLock = iconLock; b.iconSelection = iconSelection; });
			buttonColor	=	MakeButton<ButtonColor>("ButtonColor", (b, image, iconLock, iconSelection) => { b.image = image; b.iconLock = iconLock; b.iconSelection = iconSelection; });
			buttonAsset	=	MakeButton<soltaLix.Tool.Button.ButtonAsset>("ButtonAsset", (b, image, iconLock, iconSelection) => { b.image = image; b.iconLock = iconLock; b.iconSelection = iconSelection; });
			// A car with every MakeCar part but no AssetBody, under its own child named
			// AvatarCustom.
			mnAsset.avatarBaseCustom	=	MakeCar(Child("AvatarCustom", prefabs), 120, 1800, 38, 0).gameObject;

			managers.AddComponent<MnSave>();
			// The popup text sits under the persistent managers, so it survives scene loads with
			// them.
			managers.AddComponent<MnPlayer>().textPopup	=	Add<Text>("popup", managers.transform);
			managers.AddComponent<MnLoader>();
			managers.AddComponent<MnQuality>();
			managers.AddComponent<MnMixer>().audioMixer	=	new UnityEngine.Audio.AudioMixer();
			managers.AddComponent<MnProduct>();
			managers.AddComponent<MnFacebook>();
			managers.AddComponent<MnSocial>();
			managers.AddComponent<MnAnalytics>();
			managers.SetActive(true);

			// Subscribed before the first LoadLevel, so the load of scene 0 builds the menu.
			SceneManager.sceneLoaded	+=	OnSceneLoaded;
			Singleton<MnLoader>.ins.LoadLevel(0);

		}

		/// <summary>
		/// Only build indices 0, 3 and 4 build a scene; any other index leaves all three fields as
		/// they were.
		/// </summary>
		static void OnSceneLoaded(Scene scene, LoadSceneMode mode) {

			if (scene.buildIndex == 0)	menu	=	new MenuScene();
			if (scene.buildIndex == 3)	garage	=	new GarageScene();
			if (scene.buildIndex == 4)	driving	=	new DrivingScene();

		}

		//Player and physics ==================

		/// <summary>
		/// A click as the EventSystem sends it: OnPointerClick on each enabled click handler of the
		/// object, when it is active in the hierarchy.
		/// </summary>
		public static void Click(Component target) {

			// An object inactive in the hierarchy gets no click, as with a real pointer.
			if (!target.gameObject.activeInHierarchy) return;
			// Every handler on the object is called, not just the first; each is cast to Behaviour
			// to read enabled, and disabled ones are skipped.
			foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>()) {
				if (((Behaviour)handler).enabled) handler.OnPointerClick(new PointerEventData(null));
			}

		}

		/// <summary>
		/// A trigger message as the physics engine sends it, to both colliders' objects.
		/// </summary>
		public static void Trigger(string message, Collider a, Collider b) {

			// Each side gets the other collider, so Trigger("OnTriggerEnter", bay, car) gives the
			// bay's handler the car's collider and the car's handler the bay's.
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);

		}

		public static void Frames(int count) {

			// A fixed step of 0.02 s, so 50 frames make one second of game time.
			EngineStandIn.RunFrames(count, 0.02f);

		}

		//Prefabs ==================

		static DBM0 Db(string key, params AssetBaseM[] asset) {

			return new DBM0 { key = key, asset = asset };

		}

		static AssetBody MakeBody(byte id, string name, int price, int tier, float maxspeed, float torque, float steer, int console) {

			// The body asset and all car parts share this one object under prefabs.
			GameObject	go		=	Child(name, prefabs);
			AssetBody	asset	=	go.AddComponent<AssetBody>();
			asset.id = id; asset.assetName = name; asset.price = price; asset.tier = tier; asset.sprite = Blank();
			MakeCar(go, maxspeed, torque, steer, console);
			return asset;

		}

		/// <summary>
		/// A car: controller, RefBody with its camera points, the GPS arrow under refChild, the park
		/// sensor, four triggerPark colliders, the triggerBody, and its wheel and colour builders.
		/// </summary>
		static RefBody MakeCar(GameObject go, float maxspeed, float torque, float steer, int console) {

			RCC_CarControllerV3	controller	=	go.AddComponent<RCC_CarControllerV3>();
			controller.maxspeed = maxspeed; controller.engineTorque = torque; controller.steerAngle = steer;
			go.AddComponent<Rigidbody>();
			go.AddComponent<BoxCollider>().size	=	new Vector3(2, 1.5f, 4);

			// refChild starts inactive, so the GPS arrow and the outer camera under it are hidden
			// along with it.
			RefBody	refBody	=	go.AddComponent<RefBody>();
			refBody.idConsole	=	console;
			refBody.refChild	=	Child("refChild", go.transform);
			refBody.refChild.SetActive(false);
			Add<ArrowGps>("arrowGps", refBody.refChild.transform);
			Transform	outer	=	Add<RccCamera>("camOuter", refBody.refChild.transform).transform;
			outer.gameObject.AddComponent<soltaLix.CityDriving.Helper.CustomCamera>();
			// Key 0 is the outer camera under refChild; key 1 is camInner, placed directly under
			// the car, outside refChild.
			refBody.keyCamera	=	new IntTransform { _dictionary = new[] {
				new IntTransform.Pair { key = 0, value = outer },
				new IntTransform.Pair { key = 1, value = Child("camInner", go.transform).transform } } };

			soltaLix.xCommon.SensorPark	sensor	=	Add<soltaLix.xCommon.SensorPark>("sensorPark", go.transform);
			// The sensor object starts inactive.
			sensor.gameObject.SetActive(false);
			// 1 << 8 is 256, a mask for layer 8 alone; the parking walls in the driving scene are
			// put on layer 8.
			sensor.mask			=	1 << 8;
			sensor.audioSource	=	sensor.gameObject.AddComponent<AudioSource>();
			// The car's box is 4 long, so ±2.1 puts each sensor point 0.1 past the front or back;
			// the back point is turned 180° to face rearward.
			sensor.front		=	new[] { Child("front", sensor.transform, new Vector3(0, 0.5f, 2.1f)).transform };
			sensor.back			=	new[] { Child("back", sensor.transform, new Vector3(0, 0.5f, -2.1f)).transform };
			sensor.back[0].localRotation	=	Quaternion.Euler(0, 180, 0);
			refBody.sensorPark	=	sensor;

			// i = 0..3 gives (-0.9, 1.9), (0.9, 1.9), (-0.9, -1.9) and (0.9, -1.9): one trigger at
			// each corner, inside the 2 x 4 body.
			for (int i = 0; i < 4; i++) {
				Trigger(Child("triggerPark", go.transform, new Vector3(i % 2 == 0 ? -0.9f : 0.9f, 0, i < 2 ? 1.9f : -1.9f)));
			}
			Trigger(Child("triggerBody", go.transform)).gameObject.AddComponent<TriggerBody>();

			// The keys Wheel and Color pick their entries from the part database under the same
			// key.
			Add<BuilderPart>("wheelFront", go.transform, new Vector3(0, 0, 1.4f)).key	=	"Wheel";
			Add<BuilderPart>("wheelBack", go.transform, new Vector3(0, 0, -1.4f)).key	=	"Wheel";
			BuilderColor	paint	=	Add<BuilderColor>("paint", go.transform);
			paint.key	=	"Color";
			// A single material, because the colour preview is read back from materials[0].
			paint.gameObject.AddComponent<MeshRenderer>().materials	=	new[] { new Material() };

			return refBody;

		}

		static AssetWheel MakeWheel(byte id, string name, int price) {

			// Wheels and colours are plain components on a child, with no car parts.
			AssetWheel	asset	=	Add<AssetWheel>(name, prefabs);
			asset.id = id; asset.assetName = name; asset.price = price; asset.sprite = Blank();
			return asset;

		}

		static AssetColor MakeColor(byte id, string name, int price, Color color) {

			AssetColor	asset	=	Add<AssetColor>(name, prefabs);
			asset.id = id; asset.assetName = name; asset.price = price; asset.sprite = Blank();
			// The button sprite is tinted with the paint colour itself.
			asset.color = color; asset.spriteTint = color;
			return asset;

		}

		static AssetMission MakeMission(byte id, string name, int mode, int time, int priceTime, int price) {

			// Objects are named with a Mission prefix, e.g. MissionPark.
			AssetMission	asset	=	Add<AssetMission>("Mission" + name, prefabs);
			asset.id = id; asset.assetName = name; asset.mode = mode; asset.time = time;
			asset.priceTime = priceTime; asset.price = price; asset.sprite = Blank();
			return asset;

		}

		/// <summary>
		/// The car builder: BuilderData with the part builder of the body under it.
		/// </summary>
		static GameObject MakeBuilder(string name) {

			GameObject	go	=	Child(name, prefabs);
			go.AddComponent<BuilderData>();
			// The body part builder looks up the Body key.
			Add<BuilderPart>("body", go.transform).key	=	"Body";
			return go;

		}

		/// <summary>
		/// A button prefab: wire gives the button its image and its lock and selection icons.
		/// </summary>
		static GameObject MakeButton<T>(string name, System.Action<T, Image, GameObject, GameObject> wire) where T : Component {

			T	button	=	Add<T>(name, prefabs);
			// Each button gets an Image on its own object and two new child objects for the lock
			// and selection icons.
			wire(button, button.gameObject.AddComponent<Image>(), Child("iconLock", button.transform), Child("iconSelection", button.transform));
			return button.gameObject;

		}

		//Helpers ==================

		public static GameObject Child(string name, Transform parent, Vector3 position = default(Vector3)) {

			GameObject	go	=	new GameObject(name);
			// worldPositionStays false keeps local values, so the localPosition set next is
			// measured from the parent.
			go.transform.SetParent(parent, false);
			go.transform.localPosition	=	position;
			return go;

		}

		public static T Add<T>(string name, Transform parent, Vector3 position = default(Vector3)) where T : Component {

			return Child(name, parent, position).AddComponent<T>();

		}

		public static BoxCollider Trigger(GameObject go) {

			// A 0.2 cube trigger; callers that need a larger area resize it, as the parking bay
			// does.
			BoxCollider	collider	=	go.AddComponent<BoxCollider>();
			collider.isTrigger	=	true;
			collider.size		=	new Vector3(0.2f, 0.2f, 0.2f);
			return collider;

		}

		public static Sprite Blank() {

			// A 1 x 1 texture with its pivot at the centre.
			return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

		}

		public static Text[] Texts(string name, Transform parent, int count) {

			Text[]	texts	=	new Text[count];
			for (int i = 0; i < count; i++) {
				// Names run name0, name1 and so on; "info" with count 2 gives info0 and info1.
				texts[i]	=	Add<Text>(name + i, parent);
			}
			return texts;

		}

		public static Dropdown MakeDropdown<T>(string name, Transform parent, List<string> options) where T : Component {

			Dropdown	dropdown	=	Add<Dropdown>(name, parent);
			// The caption and options are in place before T is added, so T joins a dropdown that
			// is already complete.
			dropdown.captionText	=	Add<Text>("caption", dropdown.transform);
			dropdown.AddOptions(options);
			dropdown.gameObject.AddComponent<T>();
			return dropdown;

		}

	}

}
