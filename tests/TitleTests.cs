/*
 * Checks that the title closes after 1000 frames, or on the first touch, with the menu buttons
 * drawn in that same frame.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TitleClosesAfterTheCountdownAndOnTheFirstTouch(bool android)
	{
		var scene = new Scene(android);
		scene.Command("frames 999");
		Assert.True(scene.title.guiTexture.enabled);
		scene.Command("frames 1");
		Assert.False(scene.title.guiTexture.enabled);

		scene = new Scene(android);
		scene.Command("down 100 100");
		Assert.False(scene.title.guiTexture.enabled);
		Assert.Equal("Button", Drawn("SPIEL STARTEN!").kind);
		Assert.Equal("Button", Drawn("Anleitung").kind);
	}
}
