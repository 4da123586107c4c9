// Does the engine's part for the first scene: the splash runs, then the clock moves on 6 s.
using UnityEngine;
using UnityEngine.SceneManagement;

var splash = new GameObject("Splash");
splash.AddComponent<Splash>();
splash.SendMessage("Start");
Time.Advance(6);
Debug.Log("Active scene: " + SceneManager.GetActiveScene().name);
