/*
 * Lets the player pick a level, vehicle, colour and control scheme, and saves each choice in
 * PlayerPrefs. Start hides lock icons for levels already completed, shows the Career or Free panel
 * according to "GameMode", and writes default choices. Button hooks then overwrite single keys.
 * Update rereads "SelectedVehicle" every frame and shows the matching vehicle and control widgets.
 * Escape or the back hook loads scene index 1; the next hook shows loading images and then loads
 * scene index 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectionModeScript : MonoBehaviour {
	/// <summary>
	/// Highlight markers for level buttons, indexed by level number minus one;
	/// onOffSelectedLevelFireImage keeps one lit at a time.
	/// </summary>
	public GameObject[] fireImages;
	/// <summary>
	/// Start hides entries 0 through CompletedLevels minus 1, so the array needs at least that many
	/// entries.
	/// </summary>
	public GameObject[] lockImages;
	/// <summary>
	/// Zero-based index of the fire image currently lit. Each level hook sets it right after
	/// switching the highlight.
	/// </summary>
	public int selectedImage;
	public AudioSource buttonClick;
	public GameObject loadingImage;
	public GameObject loadingImage1;

	public GameObject CareerModeSelectionView;
	public GameObject FreeModeSelectionView;

	public GameObject CareerModeLevelSelectionTab;
	public GameObject CareerModeVehicleSelectionTab;
	public GameObject CareerModeControlsSelectionTab;

	public GameObject CareerModeLevelButtonSelected;
	public GameObject CareerModeLevelButtonUnSelected;
	public GameObject CareerModeVehicleButtonSelected;
	public GameObject CareerModeVehicleButtonUnSelected;
	public GameObject CareerModeControlsButtonSelected;
	public GameObject CareerModeControlsButtonUnSelected;

	public GameObject FreeModeVehicleSelectionTab;
	public GameObject FreeModeControlsSelectionTab;

	public GameObject FreeModeVehicleButtonSelected;
	public GameObject FreeModeVehicleButtonUnSelected;
	public GameObject FreeModeControlsButtonSelected;
	public GameObject FreeModeControlsButtonUnSelected;

	public GameObject vehiclesTruckRed;
	public GameObject vehiclesTruckYellow;
	public GameObject vehiclesHeliRed;
	public GameObject vehiclesHeliYellow;

	public GameObject Steering;
	public GameObject Arrows;

	public GameObject Steering1;
	public GameObject Arrows1;

	void Start () {
		// Creates the progress counter at 0 on first launch, so no levels are unlocked.
		if(!PlayerPrefs.HasKey ("CompletedLevels")){
			PlayerPrefs.SetInt("CompletedLevels",0);
		}

		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);

		int completedlevels = PlayerPrefs.GetInt ("CompletedLevels");
		// For example, a stored value of 3 hides lockImages[0], [1] and [2].
		for(int i = 0; i < completedlevels; i++){
			Debug.Log (completedlevels);
			lockImages[i].SetActive(false);

		}

		// Both panels are hidden first, so neither shows if "GameMode" is neither "Career" nor
		// "Free".
		CareerModeSelectionView.SetActive (false);
		FreeModeSelectionView.SetActive (false);

		if(PlayerPrefs.GetString("GameMode")== "Career"){

			CareerModeSelectionView.SetActive (true);
			FreeModeSelectionView.SetActive (false);
			
			// Career defaults start at level 1 with a red truck and steering. The Free branch
			// below writes the same vehicle defaults but leaves "SelectedLevel" untouched.
			PlayerPrefs.SetInt("SelectedLevel",1);
			PlayerPrefs.SetString("SelectedVehicle","Truck");
			PlayerPrefs.SetString("SelectedControl","Steering");
			PlayerPrefs.SetString("SelectedTruck","Red");
		}

		if(PlayerPrefs.GetString("GameMode")== "Free"){
			
			FreeModeSelectionView.SetActive (true);
			CareerModeSelectionView.SetActive (false);
			
			PlayerPrefs.SetString("SelectedVehicle","Truck");
			PlayerPrefs.SetString("SelectedControl","Steering");
			PlayerPrefs.SetString("SelectedTruck","Red");
		}

		GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.Level_Selection);
	}


	/// <summary>
	/// Polls PlayerPrefs every frame, so any hook that changes "SelectedVehicle" takes effect on
	/// screen in the next frame.
	/// </summary>
	void Update () {

		// Same effect as hookGoBackToGameMode.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			buttonClick.Play ();
			Application.LoadLevel(1);
		}

		// Only the Free panel's control widgets change here. A helicopter keeps steering but hides
		// the arrows option, and any other vehicle value leaves both as they were.
		if(PlayerPrefs.GetString("GameMode")== "Free"){

			if(PlayerPrefs.GetString("SelectedVehicle")== "Truck"){
				Steering1.SetActive (true);
				Arrows1.SetActive (true);
			}
			if(PlayerPrefs.GetString("SelectedVehicle")== "Heli"){
				Steering1.SetActive (true);
				Arrows1.SetActive (false);
			}
		}

		// Shows both colour choices for the chosen vehicle type and hides the other type's pair.
		if(PlayerPrefs.GetString("SelectedVehicle") == "Truck"){
			vehiclesTruckRed.SetActive (true);
			vehiclesTruckYellow.SetActive (true);
			vehiclesHeliRed.SetActive (false);
			vehiclesHeliYellow.SetActive (false);
		}
		if(PlayerPrefs.GetString("SelectedVehicle") == "Heli"){
			vehiclesHeliRed.SetActive (true);
			vehiclesHeliYellow.SetActive (true);
			vehiclesTruckRed.SetActive (false);
			vehiclesTruckYellow.SetActive (false);
		}

		// Runs in both modes and applies the same truck/heli rule to the second set of control
		// widgets.
		if(PlayerPrefs.GetString("SelectedVehicle") == "Truck"){
			Steering.SetActive (true);
			Arrows.SetActive (true);
		}
		if(PlayerPrefs.GetString("SelectedVehicle") == "Heli"){
			Steering.SetActive (true);
			Arrows.SetActive (false);
		}
	}

	public void hookFreeModeTruck(){
	}

	public void hookFreeModeHeli(){
	}

	/// <summary>
	/// Control hooks only write "SelectedControl" ("Steering", "Arrow" or "Tilt"), and Update never
	/// reads it, so choosing a control changes nothing on screen here.
	/// </summary>
	public void hookSteeringControlSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedControl","Steering");
	}

	public void hookArrowControlSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedControl","Arrow");
	}

	public void hookTiltControlSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedControl","Tilt");
	}

	public void hookFreeModeRedTruck(){
	}

	/// <summary>
	/// Changes only the truck colour and leaves "SelectedVehicle" alone, so the widgets shown by
	/// Update stay the same.
	/// </summary>
	public void hookRedTruckSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedTruck","Red");
	}

	public void hookYellowTruckSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedTruck","Yellow");
	}

	/// <summary>
	/// Helicopter colour is kept under its own key, "SelectedHeli", separate from "SelectedTruck".
	/// </summary>
	public void hookRedHeliSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedHeli","Red");
	}

	public void hookYellowHeliSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedHeli","Yellow");
	}



	/// <summary>
	/// The free-mode colour hooks also set "SelectedVehicle", so picking a helicopter colour
	/// switches the shown widgets on the next frame.
	/// </summary>
	public void hookFreeModeRedTruckSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedVehicle","Truck");
		PlayerPrefs.SetString("SelectedTruck","Red");
	}

	public void hookFreeModeYellowTruckSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedVehicle","Truck");
		PlayerPrefs.SetString("SelectedTruck","Yellow");
	}

	public void hookFreeModeRedHeliSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedVehicle","Heli");
		PlayerPrefs.SetString("SelectedHeli","Red");
	}
	
	public void hookFreeModeYellowHeliSelected(){
		buttonClick.Play ();
		PlayerPrefs.SetString("SelectedVehicle","Heli");
		PlayerPrefs.SetString("SelectedHeli","Yellow");
	}

	/// <summary>
	/// Each career tab hook shows exactly one of the three panels. It also sets the matching button
	/// to its selected image and the other two buttons to their unselected images.
	/// </summary>
	public void hookCareerModeLevelSelectionTab()
	{
		buttonClick.Play ();
		CareerModeLevelButtonSelected.SetActive (true);
		CareerModeLevelButtonUnSelected.SetActive (false);
		CareerModeVehicleButtonSelected.SetActive (false);
		CareerModeVehicleButtonUnSelected.SetActive (true);
		CareerModeControlsButtonSelected.SetActive (false);
		CareerModeControlsButtonUnSelected.SetActive (true);
		CareerModeLevelSelectionTab.SetActive (true);
		CareerModeVehicleSelectionTab.SetActive (false);
		CareerModeControlsSelectionTab.SetActive (false);

	}

	public void hookCareerModeVehicleSelectionTab()
	{
		buttonClick.Play ();
		CareerModeLevelButtonSelected.SetActive (false);
		CareerModeLevelButtonUnSelected.SetActive (true);
		CareerModeVehicleButtonSelected.SetActive (true);
		CareerModeVehicleButtonUnSelected.SetActive (false);
		CareerModeControlsButtonSelected.SetActive (false);
		CareerModeControlsButtonUnSelected.SetActive (true);
		CareerModeVehicleSelectionTab.SetActive (true);
		CareerModeLevelSelectionTab.SetActive (false);
		CareerModeControlsSelectionTab.SetActive(false);
	}

	public void hookCareerModeControlsSelectionTab()
	{
		buttonClick.Play ();
		CareerModeLevelButtonSelected.SetActive (false);
		CareerModeLevelButtonUnSelected.SetActive (true);
		CareerModeVehicleButtonSelected.SetActive (false);
		CareerModeVehicleButtonUnSelected.SetActive (true);
		CareerModeControlsButtonSelected.SetActive (true);
		CareerModeControlsButtonUnSelected.SetActive (false);
		CareerModeControlsSelectionTab.SetActive (true);
		CareerModeLevelSelectionTab.SetActive (false);
		CareerModeVehicleSelectionTab.SetActive(false);
	}
	
	/// <summary>
	/// Plays the click, then loads scene index 1 at once, in the same frame.
	/// </summary>
	public void hookGoBackToGameMode()
	{
		buttonClick.Play ();
		Application.LoadLevel(1);

	}

	public void hookGoNextToGamePlayScene()
	{
		buttonClick.Play ();
		// Uses a coroutine so the loading images can appear before the scene load.
		StartCoroutine (goToNextLevel());
	}

	IEnumerator goToNextLevel()
	{
		loadingImage1.SetActive (true);
		loadingImage.SetActive (true);
		// The short wait gives the loading images at least one rendered frame before LoadLevel(3)
		// replaces the scene.
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel(3);
	}



	/// <summary>
	/// Free mode has only two tabs, toggled the same way as the career tabs.
	/// </summary>
	public void hookFreeModeVehicleSelectionTab()
	{
		buttonClick.Play ();
		FreeModeVehicleButtonSelected.SetActive (true);
		FreeModeVehicleButtonUnSelected.SetActive (false);
		FreeModeControlsButtonSelected.SetActive (false);
		FreeModeControlsButtonUnSelected.SetActive (true);
		FreeModeVehicleSelectionTab.SetActive (true);
		FreeModeControlsSelectionTab.SetActive (false);
	}
	
	public void hookFreeModeControlsSelectionTab()
	{
		buttonClick.Play ();
		FreeModeVehicleButtonSelected.SetActive (false);
		FreeModeVehicleButtonUnSelected.SetActive (true);
		FreeModeControlsButtonSelected.SetActive (true);
		FreeModeControlsButtonUnSelected.SetActive (false);
		FreeModeControlsSelectionTab.SetActive (true);
		FreeModeVehicleSelectionTab.SetActive (false);
	}

	/// <summary>
	/// Takes a one-based level number. It hides the image at selectedImage and shows the image at
	/// toActiveImage minus 1. The caller must then update selectedImage, or the next call hides the
	/// wrong image. For example, with selectedImage 0, choosing level 4 hides [0] and shows [3],
	/// and hookLevel4Selected then sets selectedImage to 3.
	/// </summary>
	void onOffSelectedLevelFireImage( int toActiveImage) {
		fireImages [selectedImage].SetActive (false);
		fireImages [toActiveImage-1].SetActive (true);
	}

	/// <summary>
	/// Level hooks follow one pattern: save the level, move the highlight using the value just
	/// saved, record the new index, then force the vehicle that level uses. Levels 2, 5 and 9 use
	/// "Heli", and the rest use "Truck".
	/// </summary>
	public void hookLevel1Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",1);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		// Forcing the vehicle here also makes Update swap the vehicle and control widgets on the
		// next frame.
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel2Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",2);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		// One of the three helicopter levels, so the truck widgets and the arrow controls are
		// hidden on the next frame.
		PlayerPrefs.SetString("SelectedVehicle","Heli");
	}

	public void hookLevel3Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",3);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel4Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",4);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel5Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",5);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Heli");
	}

	public void hookLevel6Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",6);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel7Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",7);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel8Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",8);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}

	public void hookLevel9Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",9);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		PlayerPrefs.SetString("SelectedVehicle","Heli");
	}

	public void hookLevel10Selected()
	{
		buttonClick.Play ();
		PlayerPrefs.SetInt("SelectedLevel",10);
		onOffSelectedLevelFireImage(PlayerPrefs.GetInt("SelectedLevel"));
		selectedImage = PlayerPrefs.GetInt("SelectedLevel")-1;
		// Level 10 is the highest, so fireImages needs at least ten entries for this call to index
		// [9].
		PlayerPrefs.SetString("SelectedVehicle","Truck");
	}
}
