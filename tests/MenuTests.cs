using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Configcontroller_loads_defaults_and_saved_values_toggles_language_and_applies_quality()
	{
		var config = Make<configcontroller>();
		Host.Run(2);
		Assert.Equal((1, 2), (configcontroller.lvlindex, configcontroller.idiomindex));
		Assert.Equal((0, 1), (Host.quality, PlayerPrefs.GetInt("lvlindex")));
		config.Idiom();
		Assert.Equal((1, 1), (configcontroller.idiomindex, PlayerPrefs.GetInt("idiomindex")));
		config.Idiom();
		Assert.Equal((2, 2), (configcontroller.idiomindex, PlayerPrefs.GetInt("idiomindex")));

		Application.LoadLevel("menu");
		PlayerPrefs.SetInt("lvlindex", 3);
		PlayerPrefs.SetInt("idiomindex", 1);
		Make<configcontroller>();
		Host.Run(1);
		Assert.Equal((3, 1, 2), (configcontroller.lvlindex, configcontroller.idiomindex, Host.quality));
	}
}
