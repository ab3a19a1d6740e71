/*
 * Builds and holds a single shared instance each of the player and its drones, every stage's
 * enemies and bosses, enemy and player bullets, pickups, explosions, the four gamepad buttons and
 * the bullet patterns. The constructor loads images through the ResourceAdapter from paths under
 * Main.resdir and passes them into the object constructors, and many images are shared by several
 * objects. Most objects also receive this collection, so they can reach their sibling objects
 * through it. Other code reads the shared instances through the public fields or through lookups
 * by name or id, and player input and reset are forwarded to the player.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling.enemies.bonus;

using com.welsavio.engine.game.objecthandling.bulletpatterns;
using com.welsavio.engine.game.objecthandling.enemies;
using com.welsavio.engine.game.objecthandling.enemies.beach;
using com.welsavio.engine.game.objecthandling.enemies.construct;

using com.welsavio.engine.game.objecthandling.enemies.finale;


using com.welsavio.engine.game.objecthandling.enemies.forest;

using com.welsavio.engine.game.objecthandling.enemies.hiway;

using com.welsavio.engine.game.objecthandling.enemies.lake;

using com.welsavio.engine.game.objecthandling.enemies.mountain;

using com.welsavio.engine.game.objecthandling.enemies.railway;

using com.welsavio.engine.game.objecthandling.enemies.space;


using com.welsavio.engine.game.objecthandling.main;

using com.welsavio.engine.game.objecthandling.other;

using com.welsavio.engine.util;


namespace com.welsavio.engine.game.objecthandling
{

	/// <summary>
	/// All fields are assigned once in the constructor, and no code here replaces them afterwards;
	/// they are not readonly, so outside code could still reassign the public ones.
	/// </summary>
	public class GameObjectCollection
	{
		/// <summary>
		/// Created before the drones, which are each given this instance; getMainPlayer returns it
		/// typed as GameObject.
		/// </summary>
		public MainPlayer playerObject;
		/// <summary>
		/// Drones built from the player object; none of them has a name in getObjectByName.
		/// </summary>
		public DroneNormal droneNormal;
		public DroneCardSeaker droneCardSeaker;
		public DroneBulletMagnet droneBulletMagnet;
		/// <summary>
		/// Explosion effects; the first two share the expl0new3 image, and movingExplosionFactory
		/// is given the collection only after all three exist.
		/// </summary>
		public Explosion1 explosion1;
		public Explosion2 explosion2;
		public ExplosionSmoke explosionSmoke;
		public MovingExplosionFactory movingExplosionFactory;
		public CardPickupExplosion cardPickupExplosion;
		/// <summary>
		/// Pickups and star effects; Star and SmallStar are built from the same star image.
		/// </summary>
		public EnergyStar energyStar;
		public Star star;
		public SmallStar smallStar;
		public CardPickup cardPickUp;
		/// <summary>
		/// The three antagonist variants share the antagonist main image and the four buttons; only
		/// antagonist and finalAntagonist can be found by name.
		/// </summary>
		public BossAntagonist bossAntagonist;
		public Antagonist antagonist;
		public FinalAntagonist finalAntagonist;
		/// <summary>
		/// Forest enemies; ring and superRing are built from the same ring and spike images.
		/// </summary>
		public Ring ring;
		public SuperRing superRing;
		public LongBow longBow;
		public Bird bird;
		public Pole pole;
		public Chainer chainer;
		public CannonTop cannonTop;
		public CannonBottom cannonBottom;
		/// <summary>
		/// Popcorn is one class reused per stage: the forest, lake, beach, mountain and railway
		/// instances differ only in the image passed in, and each has its own lookup name.
		/// </summary>
		public Popcorn popcornForest;
		public Boss1 boss1;
		public EnemyBulletBoss1 enemyBulletBoss1;
		/// <summary>
		/// Lake enemies; gap reuses the forest gray chain image.
		/// </summary>
		public MegaRing megaRing;
		public Ball ball;
		public Satellite satellite;
		public Gap gap;
		public Popcorn popcornLake;
		/// <summary>
		/// lakeBoss and the other private stage objects below (mountain and railway enemies,
		/// tankLaser, tankSmallCannonCar, bonusStarHolder) are reachable from outside only through
		/// getObjectByName.
		/// </summary>
		private LakeBoss lakeBoss;
		public Popcorn popcornBeach;
		public Snake snakeBeach;
		public Flashy flashy;
		public Spikey spikey;
		public Wiggy wiggy;
		public Mouth mouth;
		public Bally bally;
		/// <summary>
		/// Beach (b) and construct (c) copies of the cannon classes, each pair built from its own
		/// stage's images.
		/// </summary>
		public CannonBottom bCannonBottom;
		public CannonTop bCannonTop;
		public BeachBoss beachBoss;
		public CannonBottom cCannonBottom;
		public CannonTop cCannonTop;
		public ChainStraped chainStraped;
		public RailSpread railSpreadTop;
		public RailSpread railSpreadBottom;
		public HangCannon hangCannon;
		public ChainedSatelite chainedSatelite;
		public ConstructBoss constructBoss;
		private Popcorn popcornMountain;
		private DoubleLaser doubleLaser;
		private BulletCloud bulletCloud;
		private Tentacle tentacle;
		public GoldBoss goldBoss;
		private EmptyWagon emptyWagon;
		private SpreadWagon spreadWagon;
		private FatCannonWagon fatCannonWagon;
		private BalledWagon balledWagon;
		private Popcorn popcornRailway;
		private RailwayCannon railwayCannon;
		private TripleCannon tripleCannon;
		private TankLaser tankLaser;
		/// <summary>
		/// Public, but with no entry in getObjectByName, unlike tankSmallCannonCar.
		/// </summary>
		public TankSmallCannon tankSmallCannon;
		private TankSmallCannonCar tankSmallCannonCar;
		/// <summary>
		/// Finale objects; both take this collection, and only mother has a lookup name.
		/// </summary>
		public Mother mother;
		public MotherSpikey motherSpikey;
		private BonusStarHolder bonusStarHolder;
		public BonusStar bonusStar;
		/// <summary>
		/// Six EnemyBullet1 instances that differ only in sprite; these six are the only objects
		/// isDestroyableEnemyBullet reports as true.
		/// </summary>
		public EnemyBullet1 enemyBullet;
		public EnemyBullet1 enemyBulletArrow;
		public EnemyBullet1 enemyBulletDoubleDark;
		public EnemyBullet1 enemyBulletDouble;
		public EnemyBullet1 enemyBulletHalfMoon;
		public EnemyBullet1 enemyBulletRing;
		/// <summary>
		/// Laser objects; neither is given this collection.
		/// </summary>
		public FatLaser fatLaser;
		public MotherLaser motherLaser;
		/// <summary>
		/// EnemyBullet2 instances, each built with a different numeric argument;
		/// isDestroyableEnemyBullet returns false for all three.
		/// </summary>
		public EnemyBullet2 enemyBulletUndead;
		public EnemyBullet2 enemyBulletUndeadMoon;
		public EnemyBullet2 enemyBulletUndeadOval;
		/// <summary>
		/// Player bullets: every MainBullet and MainBulletSmall gets the yellow image first and its
		/// own colour image second, so the yellow ones receive the same image twice.
		/// </summary>
		public MainBullet mainBulletYellow;
		public MainBullet mainBulletRed;
		public MainBullet mainBulletGreen;
		public MainBullet mainBulletBlue;
		public MainBulletSmall mainBulletSmallYellow;
		public MainBulletSmall mainBulletSmallRed;
		public MainBulletSmall mainBulletSmallGreen;
		public MainBulletSmall mainBulletSmallBlue;
		/// <summary>
		/// Returned by getButtonByName, getButtonById and getRandomButton, and handed to the three
		/// antagonist variants.
		/// </summary>
		public GamepadButton buttonA;
		public GamepadButton buttonB;
		public GamepadButton buttonX;
		public GamepadButton buttonY;
		/// <summary>
		/// Created first in the constructor, with no arguments and no dependency on other fields.
		/// </summary>
		public Spread bulletPatternSpread;
		public SpreadAim bulletPatternSpreadAim;
		public RingAim bulletPatternRingAim;
		public SerialAim bulletPatternSerialAim;

		/// <summary>
		/// Loads images and creates every field in a fixed order. Objects that take this collection
		/// receive it while it is still being filled, so any field they read during their own
		/// construction must already be assigned above them; fields assigned further down are still
		/// null at that moment. The buttons come before the antagonist variants that take them, and
		/// the explosions before movingExplosionFactory. An exception from loadImage or from an
		/// object constructor leaves the new expression unfinished, so no collection is produced.
		/// </summary>
		public GameObjectCollection(ResourceAdapter resourceAdapter, ScreenTexts screenTexts)
		{
			bulletPatternRingAim = new RingAim();
			bulletPatternSerialAim = new SerialAim();
			bulletPatternSpreadAim = new SpreadAim();
			bulletPatternSpread = new Spread();
			// Each path is Main.resdir plus a folder per stage or category and a file name; every
			// loadImage call in this constructor passes false as the second argument.
			ImageAdapter buttonImageA = resourceAdapter.loadImage(Main.resdir + "/buttons/button_a.png", false);
			ImageAdapter buttonImageB = resourceAdapter.loadImage(Main.resdir + "/buttons/button_b.png", false);
			ImageAdapter buttonImageX = resourceAdapter.loadImage(Main.resdir + "/buttons/button_x.png", false);
			ImageAdapter buttonImageY = resourceAdapter.loadImage(Main.resdir + "/buttons/button_y.png", false);
			ImageAdapter buttonImageTail = resourceAdapter.loadImage(Main.resdir + "/buttons/button_tail_part.png", false);
			ImageAdapter buttonImageGlow = resourceAdapter.loadImage(Main.resdir + "/buttons/button_glow.png", false);
			ImageAdapter buttonImageGlowGreen = resourceAdapter.loadImage(Main.resdir + "/buttons/button_glow_green.png", false);
			ImageAdapter buttonImageGlowRed = resourceAdapter.loadImage(Main.resdir + "/buttons/button_glow_red.png", false);
			ImageAdapter buttonImageGlowBlue = resourceAdapter.loadImage(Main.resdir + "/buttons/button_glow_blue.png", false);
			ImageAdapter buttonImageGlowYellow = resourceAdapter.loadImage(Main.resdir + "/buttons/button_glow_yellow.png", false);
			// Each button gets the shared tail and white glow images plus its own letter and
			// coloured glow, an RGB triple matching that colour (A green 0,255,0; B red; X blue; Y
			// yellow 255,255,0) and its GamepadButton id constant.
			buttonA = new GamepadButton(buttonImageTail, buttonImageA, buttonImageGlow, buttonImageGlowGreen, 0, 255, 0, GamepadButton.A);
			buttonB = new GamepadButton(buttonImageTail, buttonImageB, buttonImageGlow, buttonImageGlowRed, 255, 0, 0, GamepadButton.B);
			buttonX = new GamepadButton(buttonImageTail, buttonImageX, buttonImageGlow, buttonImageGlowBlue, 0, 0, 255, GamepadButton.X);
			buttonY = new GamepadButton(buttonImageTail, buttonImageY, buttonImageGlow, buttonImageGlowYellow, 255, 255, 0, GamepadButton.Y);

			// The image held in player comes from the lake folder and is later handed to
			// MainPlayer, Antagonist, FinalAntagonist, MegaRing and LakeBoss.
			ImageAdapter player = resourceAdapter.loadImage(Main.resdir + "/lake/mega_ring_pin.png", false);
			// MainPlayer receives this collection before any drone, bullet or explosion field is
			// assigned, so any of those it reads during its own construction would still be null.
			playerObject = new MainPlayer(resourceAdapter, this, player);

			ImageAdapter droneNormalImage = resourceAdapter.loadImage(Main.resdir + "/main/drone_normal.png", false);
			ImageAdapter droneCardSeakerImage = resourceAdapter.loadImage(Main.resdir + "/main/drone_card_seaker.png", false);
			ImageAdapter droneBulletMagnetImage = resourceAdapter.loadImage(Main.resdir + "/main/drone_bullet_magnet.png", false);

			// The drones take the finished player object, which is why they are built after it.
			droneNormal = new DroneNormal(droneNormalImage, playerObject);
			droneCardSeaker = new DroneCardSeaker(droneCardSeakerImage, playerObject);
			droneBulletMagnet = new DroneBulletMagnet(droneBulletMagnetImage, playerObject);

			// Images are loaded per stage folder before the objects are built, so one adapter can
			// go to several objects; chainImage, for example, is given to Chainer, Gap,
			// ChainStraped, ChainedSatelite and ConstructBoss.
			ImageAdapter ringImage = resourceAdapter.loadImage(Main.resdir + "/forest/socketed_ring.png", false);
			ImageAdapter ringSpikeImage = resourceAdapter.loadImage(Main.resdir + "/forest/ring_spike.png", false);
			ImageAdapter longbowImage = resourceAdapter.loadImage(Main.resdir + "/forest/socketed_longbow.png", false);
			ImageAdapter birdImage = resourceAdapter.loadImage(Main.resdir + "/forest/socketed_bird.png", false);
			ImageAdapter chainImage = resourceAdapter.loadImage(Main.resdir + "/forest/gray_chain.png", false);
			ImageAdapter chainerTopImage = resourceAdapter.loadImage(Main.resdir + "/forest/chainer_top.png", false);
			ImageAdapter chainerBottomImage = resourceAdapter.loadImage(Main.resdir + "/forest/chainer_bottom.png", false);
			ImageAdapter chainerCenterImage = resourceAdapter.loadImage(Main.resdir + "/forest/chainer_center.png", false);
			ImageAdapter poleCenterImage = resourceAdapter.loadImage(Main.resdir + "/forest/pole_center.png", false);
			ImageAdapter poleLeftImage = resourceAdapter.loadImage(Main.resdir + "/forest/pole_left.png", false);
			ImageAdapter poleRightImage = resourceAdapter.loadImage(Main.resdir + "/forest/pole_right.png", false);
			ImageAdapter cannonBaseBottomImage = resourceAdapter.loadImage(Main.resdir + "/forest/cannon_base_bottom.png", false);
			ImageAdapter cannonPipeBottomImage = resourceAdapter.loadImage(Main.resdir + "/forest/cannon_pipe_bottom.png", false);
			ImageAdapter cannonBaseTopImage = resourceAdapter.loadImage(Main.resdir + "/forest/cannon_base_top.png", false);
			ImageAdapter cannonPipeTopImage = resourceAdapter.loadImage(Main.resdir + "/forest/cannon_pipe_top.png", false);
			ImageAdapter popcornForestImage = resourceAdapter.loadImage(Main.resdir + "/forest/popcorn_forest.png", false);

			ImageAdapter ballImage = resourceAdapter.loadImage(Main.resdir + "/lake/ball.png", false);
			ImageAdapter ballPinImage = resourceAdapter.loadImage(Main.resdir + "/lake/ball_pin.png", false);
			ImageAdapter satelliteImage = resourceAdapter.loadImage(Main.resdir + "/lake/satellite.png", false);
			ImageAdapter megaRingImage = resourceAdapter.loadImage(Main.resdir + "/lake/mega_ring.png", false);
			ImageAdapter megaRingDeadImage = resourceAdapter.loadImage(Main.resdir + "/lake/mega_ring_dead.png", false);
			ImageAdapter megaRingPin2Image = resourceAdapter.loadImage(Main.resdir + "/lake/mega_ring_pin2.png", false);
			ImageAdapter gapImage = resourceAdapter.loadImage(Main.resdir + "/lake/gap_center.png", false);
			ImageAdapter gapTopImage = resourceAdapter.loadImage(Main.resdir + "/lake/gap_top.png", false);
			ImageAdapter gapBottomImage = resourceAdapter.loadImage(Main.resdir + "/lake/gap_bottom.png", false);
			ImageAdapter popcornLakeImage = resourceAdapter.loadImage(Main.resdir + "/lake/popcorn_lake.png", false);
			ImageAdapter lakeBossImage = resourceAdapter.loadImage(Main.resdir + "/lake/lake_boss.png", false);
			ImageAdapter lakeBossBallImage = resourceAdapter.loadImage(Main.resdir + "/lake/lake_boss_ball.png", false);

			ImageAdapter popcornBeachImage = resourceAdapter.loadImage(Main.resdir + "/beach/popcorn_sunset.png", false);
			ImageAdapter snakeHeadImage = resourceAdapter.loadImage(Main.resdir + "/beach/snake_head.png", false);
			ImageAdapter snakeMidImage = resourceAdapter.loadImage(Main.resdir + "/beach/snake_mid.png", false);
			ImageAdapter wiggyImage = resourceAdapter.loadImage(Main.resdir + "/beach/wiggy.png", false);
			ImageAdapter flashyImage = resourceAdapter.loadImage(Main.resdir + "/beach/flashy.png", false);
			ImageAdapter spikeyImage = resourceAdapter.loadImage(Main.resdir + "/beach/spikey.png", false);
			ImageAdapter mouthUpperImage = resourceAdapter.loadImage(Main.resdir + "/beach/mouth_upper.png", false);
			ImageAdapter mouthLowerImage = resourceAdapter.loadImage(Main.resdir + "/beach/mouth_lower.png", false);
			ImageAdapter mouthMidImage = resourceAdapter.loadImage(Main.resdir + "/beach/mouth_mid.png", false);
			ImageAdapter ballyImage = resourceAdapter.loadImage(Main.resdir + "/beach/bally.png", false);
			// Only the bottom pipe image is loaded for the beach cannons.
			ImageAdapter bCannonBaseBottomImage = resourceAdapter.loadImage(Main.resdir + "/beach/cannon_base_bottom.png", false);
			ImageAdapter bCannonPipeBottomImage = resourceAdapter.loadImage(Main.resdir + "/beach/cannon_pipe_bottom.png", false);
			ImageAdapter bCannonBaseTopImage = resourceAdapter.loadImage(Main.resdir + "/beach/cannon_base_top.png", false);
			ImageAdapter beachBossWingImage = resourceAdapter.loadImage(Main.resdir + "/beach/beach_boss_wing.png", false);
			ImageAdapter beachBossBaseImage = resourceAdapter.loadImage(Main.resdir + "/beach/beach_boss_base.png", false);

			ImageAdapter cCannonBaseBottomImage = resourceAdapter.loadImage(Main.resdir + "/construct/cannon_base_bottom.png", false);
			ImageAdapter cCannonBaseTopImage = resourceAdapter.loadImage(Main.resdir + "/construct/cannon_base_top.png", false);
			ImageAdapter cCannonPipeBottomImage = resourceAdapter.loadImage(Main.resdir + "/construct/cannon_pipe_bottom.png", false);
			ImageAdapter cCannonPipeTopImage = resourceAdapter.loadImage(Main.resdir + "/construct/cannon_pipe_top.png", false);
			ImageAdapter chainHolderTopImage = resourceAdapter.loadImage(Main.resdir + "/construct/chain_holder_top.png", false);
			ImageAdapter chainHolderBottomImage = resourceAdapter.loadImage(Main.resdir + "/construct/chain_holder_bottom.png", false);
			ImageAdapter chainStrapedImage = resourceAdapter.loadImage(Main.resdir + "/construct/chainstraped.png", false);
			ImageAdapter hangCannonImage = resourceAdapter.loadImage(Main.resdir + "/construct/hang_cannon.png", false);
			ImageAdapter railSpreadTopImage = resourceAdapter.loadImage(Main.resdir + "/construct/rail_spread_top.png", false);
			ImageAdapter railSpreadBottomImage = resourceAdapter.loadImage(Main.resdir + "/construct/rail_spread_bottom.png", false);
			ImageAdapter chainedSateliteImage = resourceAdapter.loadImage(Main.resdir + "/construct/chained_satelite.png", false);
			ImageAdapter railBossBottomImage = resourceAdapter.loadImage(Main.resdir + "/construct/rail_boss_bottom.png", false);
			ImageAdapter railBossTopImage = resourceAdapter.loadImage(Main.resdir + "/construct/rail_boss_top.png", false);
			ImageAdapter railBossShipImage = resourceAdapter.loadImage(Main.resdir + "/construct/rail_boss_ship.png", false);

			ImageAdapter doubleLaserImage = resourceAdapter.loadImage(Main.resdir + "/mountains/double_laser.png", false);
			ImageAdapter popcornMountainImage = resourceAdapter.loadImage(Main.resdir + "/mountains/gold_popcorn.png", false);
			ImageAdapter tentacleBodyImage = resourceAdapter.loadImage(Main.resdir + "/mountains/tentacle_body.png", false);
			ImageAdapter tentaclePieceImage = resourceAdapter.loadImage(Main.resdir + "/mountains/tentacle_piece.png", false);
			ImageAdapter bulletCloudImage = resourceAdapter.loadImage(Main.resdir + "/mountains/bullet_cloud.png", false);
			ImageAdapter goldBossImage = resourceAdapter.loadImage(Main.resdir + "/mountains/gold_boss.png", false);
			ImageAdapter goldBossVisirImage = resourceAdapter.loadImage(Main.resdir + "/mountains/gold_boss_visir.png", false);

			ImageAdapter railWagonLeftImage = resourceAdapter.loadImage(Main.resdir + "/railway/left_of_waggon.png", false);
			ImageAdapter railWagonRightImage = resourceAdapter.loadImage(Main.resdir + "/railway/right_of_waggon.png", false);
			ImageAdapter emptyWagonImage = resourceAdapter.loadImage(Main.resdir + "/railway/empty_waggon.png", false);
			ImageAdapter spreadWagonImage = resourceAdapter.loadImage(Main.resdir + "/railway/spread_wagon.png", false);
			ImageAdapter fatCannonWagonImage = resourceAdapter.loadImage(Main.resdir + "/railway/fat_cannon_wagon.png", false);
			ImageAdapter fatCannonPipeImage = resourceAdapter.loadImage(Main.resdir + "/railway/fat_cannon_pipe.png", false);
			ImageAdapter balledWagonImage = resourceAdapter.loadImage(Main.resdir + "/railway/balled_wagon.png", false);
			ImageAdapter popcornRailwayImage = resourceAdapter.loadImage(Main.resdir + "/railway/popcorn_railway.png", false);
			ImageAdapter singleWagonImage = resourceAdapter.loadImage(Main.resdir + "/railway/single_wagon.png", false);
			ImageAdapter cannonBottomImage = resourceAdapter.loadImage(Main.resdir + "/railway/cannon_bottom.png", false);
			ImageAdapter cannonPipeImage = resourceAdapter.loadImage(Main.resdir + "/railway/cannon_pipe.png", false);
			ImageAdapter trainNavImage = resourceAdapter.loadImage(Main.resdir + "/railway/train_nav.png", false);

			ImageAdapter tankSmallPipeHolderImage = resourceAdapter.loadImage(Main.resdir + "/hiway/tank_small_pipe_holder.png", false);
			ImageAdapter tankSmallPipeImage = resourceAdapter.loadImage(Main.resdir + "/hiway/tank_small_pipe.png", false);
			ImageAdapter tankLaserImage = resourceAdapter.loadImage(Main.resdir + "/hiway/tank_laser.png", false);
			ImageAdapter tankLaserUnderImage = resourceAdapter.loadImage(Main.resdir + "/hiway/tank_laser_cylinder.png", false);
			ImageAdapter tankFootImage = resourceAdapter.loadImage(Main.resdir + "/hiway/tank_foot.png", false);

			// Antagonist parts are loaded once and shared by Antagonist and FinalAntagonist; the
			// main image also goes to BossAntagonist and Boss1.
			ImageAdapter antagonistMainImage = resourceAdapter.loadImage(Main.resdir + "/space/antagonist_main.png", false);
			ImageAdapter antagonistTailImage = resourceAdapter.loadImage(Main.resdir + "/space/antagonist_tail.png", false);
			ImageAdapter antagonistTopImage = resourceAdapter.loadImage(Main.resdir + "/space/antagonist_top.png", false);
			ImageAdapter antagonistBottomImage = resourceAdapter.loadImage(Main.resdir + "/space/antagonist_bottom.png", false);
			ImageAdapter antagonistLaserdomeImage = resourceAdapter.loadImage(Main.resdir + "/space/antagonist_laserdome.png", false);

			ImageAdapter starImage = resourceAdapter.loadImage(Main.resdir + "/other/star.png", false);
			ImageAdapter shieldPickupImage = resourceAdapter.loadImage(Main.resdir + "/other/star_shieldpickup.png", false);
			ImageAdapter bonusStarHolderImage = resourceAdapter.loadImage(Main.resdir + "/bonusstage/bonus_star_holder.png", false);
			ImageAdapter cardPickupImage = resourceAdapter.loadImage(Main.resdir + "/other/card_pickup.png", false);
			// starImage is reused further down for BonusStarHolder and BonusStar.
			star = new Star(starImage);
			smallStar = new SmallStar(starImage);
			energyStar = new EnergyStar(shieldPickupImage);
			cardPickUp = new CardPickup(cardPickupImage);

			// The ship images of four stage bosses go to BossAntagonist; the construct ship path
			// is loaded a second time into railBossShipImage_copy, while railBossShipImage goes to
			// ConstructBoss.
			ImageAdapter beachBossShipImage = resourceAdapter.loadImage(Main.resdir + "/beach/beach_boss_ship.png", false);
			ImageAdapter goldBossShipImage = resourceAdapter.loadImage(Main.resdir + "/mountains/gold_boss_ship.png", false);
			ImageAdapter lakeBossShipImage = resourceAdapter.loadImage(Main.resdir + "/lake/lake_boss_ship.png", false);
			ImageAdapter railBossShipImage_copy = resourceAdapter.loadImage(Main.resdir + "/construct/rail_boss_ship.png", false);
			// All three antagonist variants receive the buttons in B, X, Y, A order, which differs
			// from their declaration order.
			bossAntagonist = new BossAntagonist(antagonistMainImage, beachBossShipImage, goldBossShipImage, lakeBossShipImage, railBossShipImage_copy, buttonB, buttonX, buttonY, buttonA, this);

			antagonist = new Antagonist(antagonistMainImage, antagonistTailImage, antagonistTopImage, antagonistBottomImage, antagonistLaserdomeImage, player, buttonB, buttonX, buttonY, buttonA, this);

			// FinalAntagonist and Mother are the only objects here given screenTexts.
			finalAntagonist = new FinalAntagonist(screenTexts, antagonistMainImage, antagonistTailImage, antagonistTopImage, antagonistBottomImage, antagonistLaserdomeImage, player, buttonB, buttonX, buttonY, buttonA, this);

			ImageAdapter motherMainImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_main.png", false);
			ImageAdapter motherTailImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_tail.png", false);
			ImageAdapter motherFeather = resourceAdapter.loadImage(Main.resdir + "/finale/mother_feather.png", false);
			ImageAdapter motherClusterImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_feather_cluster.png", false);
			ImageAdapter motherLanceImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_lance.png", false);
			ImageAdapter motherRingImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_ring.png", false);
			mother = new Mother(motherMainImage, motherTailImage, motherFeather, motherClusterImage, motherLanceImage, motherRingImage, this, screenTexts);

			ImageAdapter motherSpikeyImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_spikey.png", false);
			motherSpikey = new MotherSpikey(motherSpikeyImage, this);

			// Forest objects are built only after the antagonists and Mother, so if those
			// constructors read these fields from the collection they would find null.
			ring = new Ring(ringImage, ringSpikeImage, this);
			superRing = new SuperRing(ringImage, ringSpikeImage, this);
			longBow = new LongBow(longbowImage, this);
			bird = new Bird(birdImage, this);
			pole = new Pole(poleCenterImage, poleLeftImage, poleRightImage, this);
			chainer = new Chainer(chainerCenterImage, chainImage, chainerTopImage, chainerBottomImage, this);
			// The forest cannons take 60 as their leading integer, the beach copies 17 and the
			// construct copies 26.
			cannonTop = new CannonTop(60, cannonBaseTopImage, cannonPipeTopImage, this);
			cannonBottom = new CannonBottom(60, cannonBaseBottomImage, cannonPipeBottomImage, this);

			popcornForest = new Popcorn(popcornForestImage, this);

			megaRing = new MegaRing(megaRingImage, megaRingDeadImage, player, megaRingPin2Image, this);

			ball = new Ball(ballImage, ballPinImage, this);

			satellite = new Satellite(satelliteImage, this);

			gap = new Gap(gapImage, gapTopImage, gapBottomImage, chainImage, this);

			popcornLake = new Popcorn(popcornLakeImage, this);

			lakeBoss = new LakeBoss(lakeBossImage, player, lakeBossBallImage, this);

			popcornBeach = new Popcorn(popcornBeachImage, this);

			snakeBeach = new Snake(snakeHeadImage, snakeMidImage, this);

			flashy = new Flashy(flashyImage, this);

			spikey = new Spikey(spikeyImage, this);

			wiggy = new Wiggy(wiggyImage, this);

			mouth = new Mouth(mouthMidImage, mouthUpperImage, mouthLowerImage, this);

			bally = new Bally(ballyImage, this);

			bCannonBottom = new CannonBottom(17, bCannonBaseBottomImage, bCannonPipeBottomImage, this);
			bCannonTop = new CannonTop(17, bCannonBaseTopImage, bCannonPipeBottomImage, this);
			beachBoss = new BeachBoss(beachBossBaseImage, beachBossWingImage, this);

			cCannonBottom = new CannonBottom(26, cCannonBaseBottomImage, cCannonPipeBottomImage, this);
			cCannonTop = new CannonTop(26, cCannonBaseTopImage, cCannonPipeTopImage, this);
			chainStraped = new ChainStraped(chainStrapedImage, chainImage, chainHolderTopImage, chainHolderBottomImage, this);
			// RailSpread takes true for the top instance and false for the bottom one, each with
			// its matching image.
			railSpreadTop = new RailSpread(true, railSpreadTopImage, this);
			railSpreadBottom = new RailSpread(false, railSpreadBottomImage, this);
			hangCannon = new HangCannon(hangCannonImage, this);
			chainedSatelite = new ChainedSatelite(chainedSateliteImage, chainImage, chainHolderTopImage, this);
			constructBoss = new ConstructBoss(chainImage, railBossShipImage, railBossBottomImage, railBossTopImage, this);

			popcornMountain = new Popcorn(popcornMountainImage, this);

			doubleLaser = new DoubleLaser(doubleLaserImage, this);

			tentacle = new Tentacle(tentacleBodyImage, tentaclePieceImage, this);

			bulletCloud = new BulletCloud(bulletCloudImage, this);

			goldBoss = new GoldBoss(goldBossImage, goldBossVisirImage, this);

			// All six railway objects share trainNavImage; the four wagons also share the left and
			// right wagon ends, and the two cannon types share the base, pipe and single-wagon
			// images.
			emptyWagon = new EmptyWagon(trainNavImage, railWagonLeftImage, railWagonRightImage, emptyWagonImage, this);

			spreadWagon = new SpreadWagon(trainNavImage, railWagonLeftImage, railWagonRightImage, spreadWagonImage, this);

			balledWagon = new BalledWagon(trainNavImage, railWagonLeftImage, railWagonRightImage, balledWagonImage, this);

			fatCannonWagon = new FatCannonWagon(trainNavImage, railWagonLeftImage, railWagonRightImage, fatCannonWagonImage, fatCannonPipeImage, this);

			popcornRailway = new Popcorn(popcornRailwayImage, this);

			railwayCannon = new RailwayCannon(trainNavImage, cannonBottomImage, cannonPipeImage, singleWagonImage, this);

			tripleCannon = new TripleCannon(trainNavImage, cannonBottomImage, cannonPipeImage, singleWagonImage, this);

			// TankLaser and TankSmallCannonCar share the foot and cylinder images; TankSmallCannon
			// is built from the pipe images alone.
			tankLaser = new TankLaser(tankFootImage, tankLaserUnderImage, tankLaserImage, this);

			tankSmallCannon = new TankSmallCannon(tankSmallPipeHolderImage, tankSmallPipeImage, this);

			tankSmallCannonCar = new TankSmallCannonCar(tankFootImage, tankLaserUnderImage, this);

			// BonusStarHolder gets the holder image and starImage; BonusStar is a separate
			// instance built on the same star image.
			bonusStarHolder = new BonusStarHolder(bonusStarHolderImage, starImage, this);
			bonusStar = new BonusStar(starImage);

			// Boss1 images are loaded here, apart from the other forest images, and Boss1 also
			// reuses the antagonist main image.
			ImageAdapter boss1Image = resourceAdapter.loadImage(Main.resdir + "/forest/boss_1.png", false);
			ImageAdapter boss1FeatherImage0 = resourceAdapter.loadImage(Main.resdir + "/forest/boss1_feather0.png", false);
			ImageAdapter boss1FeatherImage1 = resourceAdapter.loadImage(Main.resdir + "/forest/boss1_feather1.png", false);
			boss1 = new Boss1(antagonistMainImage, boss1Image, boss1FeatherImage0, boss1FeatherImage1, this);

			ImageAdapter enemyBulletUndeadImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_undead.png", false);
			ImageAdapter enemyBulletUndeadMoonImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_undead_moon.png", false);
			ImageAdapter enemyBulletUndeadOvalImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_undead_oval.png", false);
			ImageAdapter enemyBulletImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet.png", false);
			ImageAdapter enemyBulletArrowImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_arrow.png", false);
			ImageAdapter enemyBulletMoonImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_moon.png", false);
			ImageAdapter enemyBulletDoubbleDarkImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_double_dark.png", false);
			ImageAdapter enemyBulletDoubleImage = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_double.png", false);
			// bulletFlashImage is passed to every EnemyBullet1 and EnemyBullet2 instance.
			ImageAdapter bulletFlashImage = resourceAdapter.loadImage(Main.resdir + "/bullets/bullet_flash.png", false);
			ImageAdapter enemyBulletBoss1_0_Image = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_large0.png", false);
			ImageAdapter enemyBulletBoss1_1_Image = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_large1.png", false);
			// The chain link image from the forest folder goes to EnemyBulletBoss1, together with
			// the two large bullet images.
			ImageAdapter mainBulletChainImage = resourceAdapter.loadImage(Main.resdir + "/forest/chain_link.png", false);
			ImageAdapter fatLaserRightImage = resourceAdapter.loadImage(Main.resdir + "/bullets/laser_right.png", false);
			ImageAdapter fatLaserCenterImage = resourceAdapter.loadImage(Main.resdir + "/bullets/laser_center.png", false);
			ImageAdapter fatLaserLeftImage = resourceAdapter.loadImage(Main.resdir + "/bullets/laser_left.png", false);
			ImageAdapter enemyBulletRingImageAdapter = resourceAdapter.loadImage(Main.resdir + "/bullets/enemy_bullet_ring.png", false);

			enemyBullet = new EnemyBullet1(enemyBulletImage, bulletFlashImage);
			enemyBulletArrow = new EnemyBullet1(enemyBulletArrowImage, bulletFlashImage);
			enemyBulletDoubleDark = new EnemyBullet1(enemyBulletDoubbleDarkImage, bulletFlashImage);
			enemyBulletDouble = new EnemyBullet1(enemyBulletDoubleImage, bulletFlashImage);
			enemyBulletHalfMoon = new EnemyBullet1(enemyBulletMoonImage, bulletFlashImage);
			enemyBulletRing = new EnemyBullet1(enemyBulletRingImageAdapter, bulletFlashImage);

			ImageAdapter motherLaserImage = resourceAdapter.loadImage(Main.resdir + "/finale/mother_laser.png", false);
			motherLaser = new MotherLaser(motherLaserImage);

			// EnemyBulletBoss1 is the only bullet built with this collection.
			enemyBulletBoss1 = new EnemyBulletBoss1(enemyBulletBoss1_0_Image, enemyBulletBoss1_1_Image, mainBulletChainImage, this);

			// FatLaser takes its left, centre and right pieces in that order.
			fatLaser = new FatLaser(fatLaserLeftImage, fatLaserCenterImage, fatLaserRightImage);

			// The numeric argument is 0 for the plain undead bullet, 5 for the moon and -8 for the
			// oval; -8 has no f suffix and is converted implicitly.
			enemyBulletUndead = new EnemyBullet2(enemyBulletUndeadImage, 0f, bulletFlashImage);
			enemyBulletUndeadMoon = new EnemyBullet2(enemyBulletUndeadMoonImage, 5f, bulletFlashImage);
			enemyBulletUndeadOval = new EnemyBullet2(enemyBulletUndeadOvalImage, -8, bulletFlashImage);

			// The four main bullet colours come from the files with the _newer suffix.
			ImageAdapter mainBulletImageYellow = resourceAdapter.loadImage(Main.resdir + "/main/main_bullet_yellow_newer.png", false);
			ImageAdapter mainBulletImageRed = resourceAdapter.loadImage(Main.resdir + "/main/main_bullet_red_newer.png", false);
			ImageAdapter mainBulletImageGreen = resourceAdapter.loadImage(Main.resdir + "/main/main_bullet_green_newer.png", false);
			ImageAdapter mainBulletImageBlue = resourceAdapter.loadImage(Main.resdir + "/main/main_bullet_blue_newer.png", false);
			mainBulletYellow = new MainBullet(mainBulletImageYellow, mainBulletImageYellow);
			mainBulletRed = new MainBullet(mainBulletImageYellow, mainBulletImageRed);
			mainBulletGreen = new MainBullet(mainBulletImageYellow, mainBulletImageGreen);
			mainBulletBlue = new MainBullet(mainBulletImageYellow, mainBulletImageBlue);

			mainBulletSmallYellow = new MainBulletSmall(mainBulletImageYellow, mainBulletImageYellow);
			mainBulletSmallRed = new MainBulletSmall(mainBulletImageYellow, mainBulletImageRed);
			mainBulletSmallGreen = new MainBulletSmall(mainBulletImageYellow, mainBulletImageGreen);
			mainBulletSmallBlue = new MainBulletSmall(mainBulletImageYellow, mainBulletImageBlue);

			// Explosion1 takes three frames, while Explosion2 reuses only the first one,
			// expl0new3.png.
			ImageAdapter expl0ImageAdapter = resourceAdapter.loadImage(Main.resdir + "/explosions/expl0new3.png", false);
			ImageAdapter expl1ImageAdapter = resourceAdapter.loadImage(Main.resdir + "/explosions/expl1.png", false);
			ImageAdapter expl2ImageAdapter = resourceAdapter.loadImage(Main.resdir + "/explosions/expl2.png", false);
			ImageAdapter expsSmokeAdapter = resourceAdapter.loadImage(Main.resdir + "/explosions/expl_smoke.png", false);
			explosion1 = new Explosion1(expl0ImageAdapter, expl1ImageAdapter, expl2ImageAdapter);
			explosion2 = new Explosion2(expl0ImageAdapter);
			explosionSmoke = new ExplosionSmoke(expsSmokeAdapter);

			// Created after explosion1, explosion2 and explosionSmoke are assigned, so those
			// fields are non-null when the factory receives the collection.
			movingExplosionFactory = new MovingExplosionFactory(this);

			// Reuses the card pickup image already given to CardPickup.
			cardPickupExplosion = new CardPickupExplosion(cardPickupImage);


		}

		/// <summary>
		/// Returns the same MainPlayer instance the drones were built from, typed as GameObject.
		/// </summary>
		public GameObject getMainPlayer()
		{
			return playerObject;
		}

		/// <summary>
		/// Maps a lowercase name to its shared instance. The name is trimmed of surrounding
		/// whitespace and then compared with string.Equals, which is ordinal and case-sensitive, so
		/// " ring " finds ring but "Ring" does not. Checks run top to bottom and the first match
		/// returns. An unknown name returns null, and a null name throws NullReferenceException at
		/// Trim. The player, drones, bullets, bossAntagonist, motherSpikey and tankSmallCannon have
		/// no name here.
		/// </summary>
		public GameObject getObjectByName(string name)
		{
			name = name.Trim();
			if ("antagonist".Equals(name))
			{
				return antagonist;
			}
			if ("finalantagonist".Equals(name))
			{
				return finalAntagonist;
			}
			if ("mother".Equals(name))
			{
				return mother;
			}
			if ("ring".Equals(name))
			{
				return ring;
			}
			if ("longbow".Equals(name))
			{
				return longBow;
			}
			if ("bird".Equals(name))
			{
				return bird;
			}
			if ("boss1".Equals(name))
			{
				return boss1;
			}
			if ("superring".Equals(name))
			{
				return superRing;
			}
			if ("pole".Equals(name))
			{
				return pole;
			}
			if ("chainer".Equals(name))
			{
				return chainer;
			}
			if ("cannontop".Equals(name))
			{
				return cannonTop;
			}
			if ("cannonbottom".Equals(name))
			{
				return cannonBottom;
			}
			// Each stage's Popcorn has its own suffixed name because all five share one type.
			if ("popcornforest".Equals(name))
			{
				return popcornForest;
			}
			if ("megaring".Equals(name))
			{
				return megaRing;
			}
			if ("ball".Equals(name))
			{
				return ball;
			}
			if ("satellite".Equals(name))
			{
				return satellite;
			}
			if ("gap".Equals(name))
			{
				return gap;
			}
			if ("popcornlake".Equals(name))
			{
				return popcornLake;
			}
			if ("lakeboss".Equals(name))
			{
				// lakeBoss is private, so this lookup is the only way outside code reaches it.
				return lakeBoss;
			}
			if ("popcornbeach".Equals(name))
			{
				return popcornBeach;
			}
			if ("snakebeach".Equals(name))
			{
				return snakeBeach;
			}
			if ("flashy".Equals(name))
			{
				return flashy;
			}
			if ("spikey".Equals(name))
			{
				return spikey;
			}
			if ("wiggy".Equals(name))
			{
				return wiggy;
			}
			if ("mouth".Equals(name))
			{
				return mouth;
			}
			if ("bally".Equals(name))
			{
				return bally;
			}
			// The b and c prefixes select the beach and construct cannons; plain cannontop and
			// cannonbottom return the forest pair.
			if ("bcannonbottom".Equals(name))
			{
				return bCannonBottom;
			}
			if ("bcannontop".Equals(name))
			{
				return bCannonTop;
			}
			if ("beachboss".Equals(name))
			{
				return beachBoss;
			}
			if ("ccannonbottom".Equals(name))
			{
				return cCannonBottom;
			}
			if ("ccannontop".Equals(name))
			{
				return cCannonTop;
			}
			if ("chainstraped".Equals(name))
			{
				return chainStraped;
			}
			if ("railspreadtop".Equals(name))
			{
				return railSpreadTop;
			}
			if ("railspreadbottom".Equals(name))
			{
				return railSpreadBottom;
			}
			if ("hangcannon".Equals(name))
			{
				return hangCannon;
			}
			// Spelled with a single l like the field, so "chainedsatellite" returns null, while
			// the lake object above is "satellite" with two.
			if ("chainedsatelite".Equals(name))
			{
				return chainedSatelite;
			}
			if ("constructboss".Equals(name))
			{
				return constructBoss;
			}
			if ("goldboss".Equals(name))
			{
				return goldBoss;
			}
			if ("popcornmountain".Equals(name))
			{
				return popcornMountain;
			}
			if ("doublelaser".Equals(name))
			{
				return doubleLaser;
			}
			if ("tentacle".Equals(name))
			{
				return tentacle;
			}
			if ("bulletcloud".Equals(name))
			{
				return bulletCloud;
			}
			if ("emptywagon".Equals(name))
			{
				return emptyWagon;
			}
			if ("spreadwagon".Equals(name))
			{
				return spreadWagon;
			}
			if ("fatcannonwagon".Equals(name))
			{
				return fatCannonWagon;
			}
			if ("balledwagon".Equals(name))
			{
				return balledWagon;
			}
			if ("popcornrailway".Equals(name))
			{
				return popcornRailway;
			}
			if ("railwaycannon".Equals(name))
			{
				return railwayCannon;
			}
			if ("triplecannon".Equals(name))
			{
				return tripleCannon;
			}
			if ("tanklaser".Equals(name))
			{
				return tankLaser;
			}
			if ("tanksmallcannoncar".Equals(name))
			{
				return tankSmallCannonCar;
			}
			if ("bonusstarholder".Equals(name))
			{
				return bonusStarHolder;
			}
			if ("bonusstar".Equals(name))
			{
				return bonusStar;
			}
			// Reached when no name matches, so callers must handle a null result.
			return null;
		}

		/// <summary>
		/// Forwards input to the player; the collection keeps no input state of its own.
		/// </summary>
		public void updatePlayerAction(InputHelper inputHelper)
		{
			playerObject.updatePlayerAction(inputHelper);
		}

		/// <summary>
		/// Resets only the player; no other object in the collection is touched by this call.
		/// </summary>
		public void resetPlayer()
		{
			playerObject.reset();
		}

		/// <summary>
		/// Same trim-then-exact-match rule as getObjectByName: "buttonA" returns null because of
		/// the capital letter, and unknown names return null.
		/// </summary>
		public GamepadButton getButtonByName(string name)
		{
			name = name.Trim();
			if ("buttona".Equals(name))
			{
				return buttonA;
			}
			if ("buttonb".Equals(name))
			{
				return buttonB;
			}
			if ("buttonx".Equals(name))
			{
				return buttonX;
			}
			if ("buttony".Equals(name))
			{
				return buttonY;
			}

			return null;
		}

		/// <summary>
		/// Multiplies Main.math.random() by GameDifficultyParameters.numberOfButtons and truncates
		/// with the int cast; for example 0.6 times a count of 4 gives (int)2.4 = 2, which
		/// getButtonById then matches against the button ids. Any resulting id yields a button,
		/// because getButtonById falls back to Y.
		/// </summary>
		public GamepadButton getRandomButton()
		{
			return getButtonById((int) (Main.math.random() * GameDifficultyParameters.numberOfButtons));
		}

		/// <summary>
		/// Compares the id with the A, B and X constants in order and returns buttonY for every
		/// other id, including negative or out-of-range values, so it returns null only if buttonY
		/// itself is null.
		/// </summary>
		public GamepadButton getButtonById(int id)
		{

			if (id == GamepadButton.A)
			{
				return buttonA;
			}
			if (id == GamepadButton.B)
			{
				return buttonB;
			}
			if (id == GamepadButton.X)
			{
				return buttonX;
			}
			return buttonY;
		}

		/// <summary>
		/// Reports whether an object is one of the six EnemyBullet1 instances held here by
		/// comparing it with == against each field. Null is checked first and returns false, and so
		/// do the EnemyBullet2 bullets, EnemyBulletBoss1, FatLaser, MotherLaser and every object
		/// that is not a bullet.
		/// </summary>
		public bool isDestroyableEnemyBullet(GameObject gameObject)
		{
			if (gameObject == null)
			{
				return false;
			}

			if (gameObject == enemyBullet)
			{
				return true;
			}
			if (gameObject == enemyBulletArrow)
			{
				return true;
			}
			if (gameObject == enemyBulletDoubleDark)
			{
				return true;
			}
			if (gameObject == enemyBulletDouble)
			{
				return true;
			}
			if (gameObject == enemyBulletHalfMoon)
			{
				return true;
			}
			if (gameObject == enemyBulletRing)
			{
				return true;
			}

			return false;
		}
	}
}
