using UnityEngine;
using Xunit;

public class RankMenuTests : World
{
	[Fact]
	public void LockedRankClickedDoesNothingAndTheFirstRankOpensItsMissions ()
	{
		Open ("Menus_New/MissionModeSelectionMenu");
		Assert.True (Shown ("lock_2") && Shown ("lock_3"));
		Click ("mediumBtn");
		Assert.True (Shown ("MissionModeSelectionMenu(Clone)"));
		Assert.False (Shown ("MissionSelectionMenu(Clone)"));
		Click ("easyBtn");
		Assert.False (Shown ("MissionModeSelectionMenu(Clone)"));
		Assert.True (Shown ("MissionSelectionMenu(Clone)"));
		Assert.Equal (1, Constant.CURRENT_MODE_IDENTIFIER);
	}
}
