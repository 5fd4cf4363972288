/*
 * Handles clicks and startup sounds for the in-game menu buttons. The GameObject's own name
 * chooses the action, so one component serves the home, levels, next, restart and resume buttons.
 * On Start the home button plays the failure or completion sound according to the name of its root
 * menu. Navigation goes either straight to a menu scene with Application.LoadLevel or through
 * GameManager's LOADING state and MenuManager's LoadScene coroutine.
 */
using UnityEngine;

public class LevelControllerScript : MonoBehaviour {
    private string modeScene;
    public AudioClip misisonFailSound;
    public AudioClip misisonCompleteSound;

    void Start () {
        // This picks the scene name for the current episode: the night episode maps to its own
        // scene and every other episode to the evening scene.
        if (Constant.CURRENT_EPISODE_IDENTIFIER == "night")
        {
            modeScene = "Flight_Simiulator_Night";
        }
        else
        {
            modeScene = "cargo_evening";
        }
        

        if (gameObject.name == "homeBtn" &&  gameObject.transform.root.gameObject.name == "MissionFailedMenu")
		{
			this.audio.PlayOneShot(misisonFailSound);
		}

        if (gameObject.name == "homeBtn" && gameObject.transform.root.gameObject.name == "MissionCompleteMenu")
        {
            this.audio.PlayOneShot(misisonCompleteSound);
        }
    }
	
	void Update () {
	
	}
    void OnClick()
    {
        if (gameObject.name == "homeBtn")
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            Application.LoadLevel("MenusScene");
            // Time.timeScale is static and outlives the scene load, so each exit resets it to 1.
            Time.timeScale = 1;
            Destroy(GameObject.Find("MissionCompleteMenu"));
            Resources.UnloadUnusedAssets();
            
        }
        if (gameObject.name == "levelsBtn")
        {


            // The checkpoint count is global, so it is cleared before returning to level
            // selection.
            Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED = 0;
            Constant.GAME_STATE = Constant.GAME_STATE_LEVELS;
            Application.LoadLevel("MenuScene");
            Time.timeScale = 1;


            
        }
        if (gameObject.name == "nextBtn")
        {


            // The level advances only below the cap. With MAX_LEVELS of 20, level 19 moves to 20,
            // while at level 20 the else branch returns to the menus.
            if (Constant.CURRENT_LEVEL < Constant.MAX_LEVELS)
            {
                Constant.CURRENT_LEVEL++;
                

                // If a vehicle menu is present, the player picks a vehicle first. Otherwise the
                // result menu and HUD are removed and the next level loads after 1 s through
                // MenuManager.
                if (MenuManager.Instance.isVehicleMenuPresent)
                {
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
                    Application.LoadLevel("MenusScene");
               }
                else
                {
                    Destroy(GameObject.Find("MissionCompleteMenu"));
                    Destroy(GameObject.FindGameObjectWithTag("Hud"));
                    Resources.UnloadUnusedAssets();
                    GAManager.Instance.LogDesignEvent("Game::Restarted");
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
                    StartCoroutine(MenuManager.Instance.LoadScene(1.0f));
                }
                Time.timeScale = 1;

            }
            else
            {
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
                Application.LoadLevel("MenusScene");
                Time.timeScale = 1;
            }
        }
        if (gameObject.name == "restartBtn")
        {
            if (MenuManager.Instance.isVehicleMenuPresent)
            {
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
				Application.LoadLevel("MenusScene");
            }
            else
            {
                Resources.UnloadUnusedAssets();
                GAManager.Instance.LogDesignEvent("Game::Restarted");
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
                StartCoroutine(MenuManager.Instance.LoadScene(1.0f));
                // This does the same reload as nextBtn without changing the level. The two Destroy
                // calls are wrapped so that a UnityException from them doesn't end the handler.
                try
                {
                    Destroy(GameObject.Find("MissionCompleteMenu"));
                    Destroy(GameObject.FindGameObjectWithTag("Hud"));
                }
                catch (UnityException)
                {

                }
            }
            Time.timeScale = 1;
            

        }
        if (gameObject.name == "resumeBtn")
        {
            Destroy(GameObject.FindGameObjectWithTag("MissionPauseMenu"));
            GameObject.Find("Root").GetComponent<GamePlayScript>().unhaltGame();
        }
    }
}
