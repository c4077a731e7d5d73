// Stand-in of the engine: time, input, scenes, settings, the screen and the platform calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { A, B, C, H, N, T }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => Host.up.Contains(key);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Host.Load(index);
		public static void LoadLevel(string name) => Host.Load(name);
		public static int loadedLevel => Host.sceneIndex;
		public static string loadedLevelName => Host.sceneName;
		public static void OpenURL(string url) => Host.urls.Add(url);
		public static void Quit() => Host.quit = true;
	}

	public static class PlayerPrefs
	{
		public static bool HasKey(string key) => Host.prefs.ContainsKey(key);
		public static int GetInt(string key) => Host.prefs.TryGetValue(key, out var v) ? v : 0;
		/// <summary>
		/// Values live only in the host's memory here, while Unity keeps saved preferences across
		/// runs.
		/// </summary>
		public static void SetInt(string key, int value) => Host.prefs[key] = value;
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index) => Host.quality = index;
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.log.Add(message + "");
		/// <summary>
		/// Errors go into the same log as plain messages here; Unity marks them as errors.
		/// </summary>
		public static void LogError(object message) => Host.log.Add(message + "");
	}

	public class Texture : Object { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add(color);
	}

	public enum FullScreenMovieControlMode { Full }
	public enum FullScreenMovieScalingMode { AspectFill }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => Host.movies.Add(path);
	}

	public abstract class PropertyAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Host.sceneName };
		public static void LoadScene(string sceneName) => Host.Load(sceneName);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.Load(sceneBuildIndex);
	}
}
