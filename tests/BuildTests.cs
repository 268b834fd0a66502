/*
 * Checks that, with the Russian table chosen, the loading label shows the Russian word after a
 * single frame.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class BuildTests : EngineTest
{
	[Fact]
	public void RussianTableShowsOnTheLoadingLabel()
	{
		Engine.Build(() =>
		{
			Scenes.Add<Words>("Words").appLanguage = Language.RUSSIAN;
			Scenes.Add<UILabel>("Label").gameObject.AddComponent<LoadingText>();
		});
		Engine.Step();
		Assert.Equal("Загрузка", Label<LoadingText>());
	}
}
