using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Scratch : GameTest
{
	static void Dump(string file) => File.WriteAllLines("/tmp/scratch/" + file, EngineHost.Records.Where(r => !r.StartsWith("java") && !r.StartsWith("particle")));

	[Theory]
	[InlineData("1")] [InlineData("2")] [InlineData("3")] [InlineData("4")] [InlineData("7")] [InlineData("8")] [InlineData("5")] [InlineData("6")]
	public void Gimmick(string c)
	{
		PlayerPrefs.SetInt("TutorialFlag", 1);
		Launch();
		OpenGame(0, 0);
		FindObjectData()[0] = new[] { "04 000000000000", "01 000000" + c + "00000", "20 000000000000" };
		var pm = typeof(PlayerManager).GetField("speed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		for (int i = 0; i < 12; i++) { Do("wait 0.5"); EngineHost.Record("probe", $"t={i*0.5} z={Game.playerManager.transform.position.z} speed={pm.GetValue(Game.playerManager)} ahead={Game.stageManager.aheadValue} dead={Game.playerManager.dead} result={Active("Result")}"); }
		Dump("g" + c);
	}
	static string[][] FindObjectData() => UnityEngine.Object.FindObjectOfType<StageData>().stageData;
}
