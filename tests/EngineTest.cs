using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, the example's scenes, empty saved data and the English
/// tables, as a fresh start of the game would.
/// </summary>
public abstract class EngineTest : IDisposable
{
	static readonly Type[] tables = { typeof(Words), typeof(Words_Template) };
	static readonly object[][] english = tables.Select(t => Statics(t).Select(f => Copy(f.GetValue(null))).ToArray()).ToArray();
	readonly CultureInfo culture = CultureInfo.CurrentUICulture;

	protected EngineTest()
	{
		Engine.Reset(1);
		Scenes.Register();
		for (int i = 0; i < tables.Length; i++)
		{
			FieldInfo[] fields = Statics(tables[i]);
			for (int j = 0; j < fields.Length; j++)
				fields[j].SetValue(null, Copy(english[i][j]));
		}
		PROversionActivator.pro = false;
		Counter.canShow = false;
		InternetChecker.internetOn = false;
	}

	/// <summary>The engine logs a script's exception and goes on, as Unity does: a test fails on one.</summary>
	public void Dispose()
	{
		string[] errors = Debug.errors.ToArray();
		Engine.Reset();
		CultureInfo.CurrentUICulture = culture;
		Assert.Empty(errors);
	}

	static FieldInfo[] Statics(Type t) { return t.GetFields(BindingFlags.Public | BindingFlags.Static); }

	static object Copy(object value)
	{
		return value is System.Collections.Generic.List<string> list ? list.ToList() : value;
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return GameObject.FindObjectOfType<T>();
	}

	protected static string Label<T>() where T : Component
	{
		return Find<T>().GetComponent<UILabel>().text;
	}

	/// <summary>Loads a scene of the example and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Engine.Step();
	}
}
