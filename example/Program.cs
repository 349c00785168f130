/*
 * Drives the game's scripts with the stubs standing in for the engine: it builds the main menu
 * with three level buttons and lockers under several saved levels, presses the menu's buttons,
 * moves a spawned player through twenty frames, and loads a banner for two package names. After
 * each step it prints a line of state. The tests pick lines out by their leading words, so those
 * prefixes must stay as written. PlayerPrefs and Input are static, so values set here carry into
 * every later step.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds each scene, calls Start and Update, presses the buttons.
Application.levelCount = 3;
// The lambda below that resets captures this variable and reads it when it runs, so it resets
// through the menu built in the previous pass.
var (menu, progress) = MainMenu();
// The main menu at first, with levels reached, past the last, and after a reset.
foreach (Action save in new Action[] { () => { }, () => PlayerPrefs.SetInt("LastLevel", 1), () => PlayerPrefs.SetInt("LastLevel", 3), () => progress.ResetProgress() }) {
	// The save runs before the scene is rebuilt and started, so the new progress object starts
	// with the value already stored.
	save();
	(menu, progress) = MainMenu();
	progress.SendMessage("Start");
	// Pairs each button with its locker: an enabled button with a hidden locker is open, a
	// disabled one with a shown locker is locked, and any other pair is mixed.
	Console.WriteLine("levels: " + string.Join(" ", progress.levelButtons.Zip(progress.levelButtonLockers, (b, l) => b.enabled == l.gameObject.activeSelf ? "mixed" : b.enabled ? "open" : "locked")));
}
foreach (Action press in new Action[] { () => menu.SendMessage("Start"), menu.ToLevelSelection, menu.ToMainMenu, () => { menu.ChangeLevel(0); menu.ToLevelSelection(); } }) {
	press();
	Console.WriteLine($"canvases main, level select: {menu.mainMenu.enabled} {menu.levelSelectMenu.enabled}");
}

// Transform.Find in the stub matches only direct children by name, so these names and this nesting
// are what a lookup would find.
PlayerInput player = Add<PlayerInput>("Player");
InputAxes axes = Add<InputAxes>("PlayerInput", player.transform);
Transform pawn = Add<CharacterController>("PlayerObject", player.transform).transform;
new GameObject("Camera").transform.SetParent(pawn);
Transform spawn = new GameObject("Spawn").transform;
spawn.position = new Vector3(1, 0, 2);
// Turning 90 degrees about Y maps forward (0, 0, 1) to (1, 0, 0), so the spawn faces +x.
spawn.rotation = Quaternion.AngleAxis(90, new Vector3(0, 1, 0));
player.Spawn(spawn);
// Ten frames of 0.1 seconds make one second of input in each pass.
Time.deltaTime = 0.1f;
Input.SetAxis("Vertical", 1);
Input.SetAxis("Mouse X", 1);
foreach (float mouseY in new[] { 1, -2 }) {
	Input.SetAxis("Mouse Y", mouseY);
	for (int frame = 0; frame < 10; frame++) {
		axes.SendMessage("Update");
		player.SendMessage("Update");
	}
	Console.WriteLine($"pawn at x {pawn.position.x:0.##}, z {pawn.position.z:0.##}, facing {pawn.rotation.eulerAngles.y:0.#}, pitch {player.pitch}");
}
foreach (Action press in new Action[] { MenuController.NextLevel, menu.RestartLevel, MenuController.NextLevel, () => menu.ChangeLevel(1), menu.GoToMenu }) press();

foreach (string game in new[] { "com.example.unknown", "com.example.game" }) {
	gBanner banner = Add<gBanner>("Banner");
	banner.canvasBanner = Add<Canvas>("BannerCanvas");
	banner.canvasBanner.enabled = false;
	banner.uiBannerImg = Add<Image>("BannerImage");
	banner.gamePackageName = game;
	banner.bannerServerURL = args.Length > 0 ? args[0] : "http://127.0.0.1:8000/banners/";
	banner.SendMessage("Start");
	// A banner that set no sprite prints pivot x 0.
	Console.WriteLine($"banner of {game} shown: {banner.canvasBanner.enabled}, pivot x {banner.uiBannerImg.sprite?.pivot.x ?? 0}");
	if (!banner.canvasBanner.enabled) continue;
	banner.BtnBanner();
	Console.WriteLine($"banner of {game} shown: {banner.canvasBanner.enabled}");
}

(MenuController, ProgressControll) MainMenu () {
	MenuController menu = Add<MenuController>("Menu");
	menu.mainMenu = Add<Canvas>("MainMenu");
	menu.levelSelectMenu = Add<Canvas>("LevelSelectMenu");
	ProgressControll progress = Add<ProgressControll>("Progress");
	progress.levelButtons = Buttons("LevelButton");
	progress.levelButtonLockers = Buttons("Locker");
	return (menu, progress);
}

// Three of each, one per level in Application.levelCount.
static Button[] Buttons (string name) => Enumerable.Range(0, 3).Select(i => Add<Button>(name)).ToArray();

static T Add<T> (string name, Transform parent = null) where T : Component, new() {
	GameObject gameObject = new(name);
	// The stub's bool conversion is false only for null, so a null parent leaves the object at the
	// root.
	if (parent) gameObject.transform.SetParent(parent);
	return gameObject.AddComponent<T>();
}
