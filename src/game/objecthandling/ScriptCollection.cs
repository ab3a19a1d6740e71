/*
 * ScriptCollection builds one instance of each movement script when it is created and hands these
 * out by name. getScriptByName trims the name and compares it against fixed lowercase keys. Each
 * lookup returns the same shared instance, so every caller asking for a name receives one object.
 * An unknown name gives null.
 */
namespace com.welsavio.engine.game.objecthandling {
	
using com.welsavio.engine.game.objecthandling.movement;
using com.welsavio.engine.game.objecthandling.movement.scripts;
	
public class ScriptCollection
{

	
	/// <summary>
	/// One instance per script, created in the constructor and never replaced.
	/// </summary>
	private RightToLeftStraight rightToLeftStraight;
	private RightToLeftConstant rightToLeftConstant;
	private RightToMiddleToLeft rightToMiddleToLeft;
	private RightToLeftSine rightToLeftSine;
	private RightToMiddleToRight rightToMiddleToRight;
	private SneakFromAbove sneakFromAbove;
	private SneakFromBelow sneakFromBelow;
	private RightToLeftConstantFast rightToLeftConstantFast;
	private SnakeBeach snakeBeach;
	private RightToLeftSineWithPause rightToLeftSineWithPause;
	private LeftToCenterToLeft leftToCenterToLeft;
	private RailwayWagon railwayWagon;
	private RightToFarRightAndBack rightToFarRightAndBack;
	private TankScript tankScript;
	
	private Boss1Script boss1Script;
	private LakeBossScript lakeBossScript;
	private ConstructBossScript constructBossScript;
	private BeachBossScript beachBossScript;
	private MountainBossScript mountainBossScript;
	private FinalBossScript finalBossScript;
	
	
	
	public ScriptCollection()
	{
		rightToLeftStraight = new RightToLeftStraight();
		rightToLeftConstant = new RightToLeftConstant();
		rightToMiddleToLeft = new RightToMiddleToLeft();
		rightToLeftSine = new RightToLeftSine();
		rightToMiddleToRight = new RightToMiddleToRight();
		sneakFromBelow = new SneakFromBelow();
		sneakFromAbove = new SneakFromAbove();
		rightToLeftConstantFast = new RightToLeftConstantFast();
		snakeBeach = new SnakeBeach();
		rightToLeftSineWithPause = new RightToLeftSineWithPause();
		leftToCenterToLeft = new LeftToCenterToLeft();
		railwayWagon = new RailwayWagon();
		rightToFarRightAndBack = new RightToFarRightAndBack();
		tankScript = new TankScript();
		
		boss1Script = new Boss1Script();
		lakeBossScript = new LakeBossScript();
		constructBossScript = new ConstructBossScript();
		finalBossScript = new FinalBossScript();
		
		beachBossScript = new BeachBossScript();
		mountainBossScript = new MountainBossScript();
	}
	
	
	/// <summary>
	/// Lookups are exact and case-sensitive after trimming. Example: "  snakebeach " finds
	/// snakeBeach, but "SnakeBeach" returns null. A null name throws on Trim.
	/// </summary>
	public Script getScriptByName(string name)
	{
		name = name.Trim();
		
		if("righttoleftstraight".Equals(name))
		{
			return rightToLeftStraight;
		}
		else if("righttoleftconstant".Equals(name))
		{
			return rightToLeftConstant;
		}
		else if("righttomiddletoleft".Equals(name))
		{
			return rightToMiddleToLeft;
		}
		else if("righttoleftsine".Equals(name))
		{
			return rightToLeftSine;
		}
		else if("righttomiddletoright".Equals(name))
		{
			return rightToMiddleToRight;
		}
		else if("sneakfrombelow".Equals(name))
		{
			return sneakFromBelow;
		}
		else if("sneakfromabove".Equals(name))
		{
			return sneakFromAbove;
		}
		else if("righttoleftconstantfast".Equals(name))
		{
			return rightToLeftConstantFast;
		}
		else if("snakebeach".Equals(name))
		{
			return snakeBeach;
		}
		else if("righttoleftsinewithpause".Equals(name))
		{
			return rightToLeftSineWithPause;
		}
		else if("lefttocentertoleft".Equals(name))
		{
			return leftToCenterToLeft;
		}
		else if("railwaywagon".Equals(name))
		{
			return railwayWagon;
		}
		else if("righttofarrightandback".Equals(name))
		{
			return rightToFarRightAndBack;
		}
		else if("tankscript".Equals(name))
		{
			return tankScript;
		}
		
		else if("boss1script".Equals(name))
		{
			return boss1Script;
		}
		else if("lakebossscript".Equals(name))
		{
			return lakeBossScript;
		}
		else if("constructbossscript".Equals(name))
		{
			return constructBossScript;
		}
		else if("beachbossscript".Equals(name))
		{
			return beachBossScript;
		}
		else if("mountainbossscript".Equals(name))
		{
			return mountainBossScript;
		}
		else if("finalbossscript".Equals(name))
		{
			return finalBossScript;
		}
		// Reached for any name that has no key, including the empty string.
		return null;
	}
}
}
