/*
 * Controls and draws the player ship, whose position lives in its own x and y fields rather than
 * in the variables object. updatePlayerAction reads input, moves and clamps the ship, queues a
 * shot and pushes the position into a 20-entry trail. update advances the animation counters,
 * fires any queued shot through createMainBullet and copies the position into gameObjectVariables.
 * draw paints faded trail copies and then the live ship, recording along the way the pod positions
 * that createMainBullet uses as bullet origins. The static flags in GameDifficultyParameters
 * decide which extra parts are drawn and fired.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling.enemies;
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.objecthandling.main {

	public class MainPlayer : GameObject {

		/// <summary>
		/// Base angles of the three extra wing feathers. drawBigFeathers and createMainBullet use
		/// the same formulas, so the small bullets follow the drawn feathers.
		/// </summary>
		public const int EXTRAWING_ROT_1 = 155;
		public const int EXTRAWING_ROT_2 = 140;
		public const int EXTRAWING_ROT_3 = 125;

		public float x = 220;
		public float y = 360;
		public bool bulletCreatedInfoForDrone;

		/// <summary>
		/// Trail of [x, y] pairs, oldest at index 0 and newest at the last index. Entries start at
		/// 0,0 until reset fills them with the start position.
		/// </summary>
		private int[][] lastPositons;

		private int speed = 5;

		/// <summary>
		/// Satellite offsets, satY in 0..15 and satX in -16..16, set from input and used both to
		/// draw the satellites and to place bullets.
		/// </summary>
		private int satY = 0;
		private int satX = 0;

		private int angle = 0;
		/// <summary>
		/// update cycles this through -30, -10 and 10. The wrap tests for exactly 30, so the value
		/// must reach 30 in steps of 20.
		/// </summary>
		private int flameX = 10;

		private ImageAdapter body;
		private ImageAdapter sat;
		private ImageAdapter flame;
		private ImageAdapter featherU;
		private ImageAdapter featherD;
		private ImageAdapter shieldStar;
		private ImageAdapter mainShield;
		private ImageAdapter mainCockPit;

		private GameObjectCollection gameObjectCollection;
		/// <summary>
		/// Set while a fire button is held and consumed by the next update.
		/// </summary>
		private bool createBullet = false;
		public int createBulletButton;

		private GameObjectVariables bulletVariables = new GameObjectVariables();
		private MainBullet mainBullet;
		private MainBulletSmall mainBulletSmall;

		private float featherAngle = 0;
		private float fad = 0.5f;
		private int shieldStarDistance = 16;
		/// <summary>
		/// Toggles between 1 and -1 on each createMainBullet call, swapping which satellite gets
		/// the first straight shot.
		/// </summary>
		private int everyOtherY = -1;
		private int bulletSpeed = 38;

		private ImageAdapter bigFeatherU;
		private ImageAdapter bigFeatherD;
		private int shieldStarRotation = 0;
		private ImageAdapter pod;
		private ImageAdapter pin;
		/// <summary>
		/// Pod centres stored by drawLaserDomes: U holds the pod with negative rotation, D the one
		/// with positive rotation.
		/// </summary>
		private int podXU;
		private int podYU;
		private int podXD;
		private int podYD;

		private float domeAngle;
		private float dad = 0.3f;
		private ImageAdapter lance;
		private ImageAdapter tail;

		public MainPlayer (ResourceAdapter resourceAdapter, GameObjectCollection gameObjectCollection, ImageAdapter pin) {
			this.pin = pin;
			body = resourceAdapter.loadImage (Main.resdir + "/main/main_ship.png", false);
			featherU = resourceAdapter.loadImage (Main.resdir + "/main/main_feather_up.png", false);
			featherD = resourceAdapter.loadImage (Main.resdir + "/main/main_feather_down.png", false);
			sat = resourceAdapter.loadImage (Main.resdir + "/main/main_sat.png", false);
			flame = resourceAdapter.loadImage (Main.resdir + "/main/main_flame.png", false);
			shieldStar = resourceAdapter.loadImage (Main.resdir + "/other/star_shieldpickup.png", false);
			mainShield = resourceAdapter.loadImage (Main.resdir + "/other/main_shield.png", false);
			bigFeatherU = resourceAdapter.loadImage (Main.resdir + "/main/big_feather_up.png", false);
			bigFeatherD = resourceAdapter.loadImage (Main.resdir + "/main/big_feather_down.png", false);
			pod = resourceAdapter.loadImage (Main.resdir + "/main/protagonist_laserdome.png", false);
			lance = resourceAdapter.loadImage (Main.resdir + "/main/lance.png", false);
			tail = resourceAdapter.loadImage (Main.resdir + "/main/main_tail.png", false);
			mainCockPit = resourceAdapter.loadImage (Main.resdir + "/main/main_ship_cockpit.png", false);

			this.gameObjectCollection = gameObjectCollection;
			this.lastPositons = new int [20][]; 
			for (var a = 0; a < this.lastPositons.Length; a++) {
				this.lastPositons [a] = new int[2];
			}
		}

		public void draw (GameObjectVariables gameObjectVariables) {
			// Draws trail entries 0, 4, 8, 12 and 16 with alpha 128*a/20, giving 0, 25, 51, 76 and
			// 102, so older copies are fainter. rg is 0 here, so outside berzerk the copies are
			// tinted 0, 0, 255.
			for (var a = 0 ; a < lastPositons.Length; a += 4) {
				drawAll (gameObjectVariables, lastPositons [a] [0], lastPositons [a] [1], 128 * a / lastPositons.Length, 0);
			}

			// The flame x offset follows flameX, moving through -40, -20 and 0 around the ship.
			flame.draw ((int)this.x + this.flameX - 10, (int)this.y - 10, 0, 255, 100, 13, 255, 255, 255, 1.0f, 0.5f);
			flame.draw ((int)this.x + this.flameX - 10, (int)this.y + 10, 0, 255, 100, 13, 255, 255, 255, 1.0f, 0.5f);
			flame.draw ((int)this.x + this.flameX - 20, (int)this.y, 0, 255, 100, 13);

			// The live ship is drawn after all trail copies, so the pod positions stored by
			// drawLaserDomes end up being the live ones.
			drawAll (gameObjectVariables, (int)this.x, (int)this.y, 255, 255);
			if (GameDifficultyParameters.energy > 0) {
				// The energy > 0 guard keeps this integer division from dividing by zero. For
				// example, energy 4 gives 90; otherwise the value is 1.
				this.shieldStarDistance = 360 / GameDifficultyParameters.energy;
				mainShield.draw ((int)this.x, (int)this.y, this.shieldStarRotation, 255, mainShield.getWidth () >> 1, mainShield.getHeight () >> 1, 255, 255, 255, 1.0f);
				mainShield.draw ((int)this.x, (int)this.y, -this.shieldStarRotation, 255, mainShield.getWidth () >> 1, mainShield.getHeight () >> 1, 255, 255, 255, 1.0f);
			} else {
				shieldStarDistance = 1;
			}
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
		}

		public void drawAll (GameObjectVariables gameObjectVariables, int xx, int yy, int alpha, int rg) {

			// Shifts the anchor 32 to the left; the extra-wing bullets in createMainBullet use the
			// same x - 32 base.
			xx -= 32;
			// extra details
			if (GameDifficultyParameters.berzerk) {

				if (GameDifficultyParameters.lance) {
					lance.draw(xx + 60, yy, 0, alpha, 10, lance.getHeight() >> 1, 255, 128, 0);
				}

				if (GameDifficultyParameters.tail) {
					drawTail(gameObjectVariables, xx, yy, alpha, 255, 128, 0);
				}

				drawBigFeathers(xx, yy, alpha, 255, 128, 0);

				// The domes sit at -140 and 140, swayed outward by domeAngle/4, which adds at most
				// about 3.75. The sign of the rotation tells drawLaserDomes which pod it is
				// drawing.
				drawLaserDomes(gameObjectVariables, xx, yy, alpha, -140 - domeAngle / 4, 255, 128, 0);
				drawLaserDomes(gameObjectVariables, xx, yy, alpha, 140 + domeAngle / 4, 255, 128, 0);

				this.featherU.draw(xx + 13, yy - 25, (int) featherAngle, alpha, 4, 29, 255, 128, 0);
				this.featherD.draw(xx + 13, yy + 25, -(int) featherAngle, alpha, 4, 2, 255, 128, 0);

				this.body.draw (xx + 32, yy, 0, alpha, (this.body.getWidth () >> 1) - 16, this.body.getHeight () >> 1, 255, 128, 0);

				this.sat.draw (xx - 10 - this.satX, yy - 25 + this.satY, this.angle, alpha, 10, 11, 255, 128, 0);
				this.sat.draw (xx - 10 - this.satX, yy + 25 - this.satY, - this.angle, alpha, 10, 12, 255, 128, 0);

			} else {

				if (GameDifficultyParameters.lance) {
					lance.draw(xx + 60, yy, 0, alpha, 10, lance.getHeight() >> 1, rg, rg, 255);
				}

				if (GameDifficultyParameters.tail) {
					drawTail(gameObjectVariables, xx, yy, alpha, rg, rg, 255);
				}

				drawBigFeathers(xx, yy, alpha, rg, rg, 255);

				drawLaserDomes(gameObjectVariables, xx, yy, alpha, -140 - domeAngle / 4, rg, rg, 255);
				drawLaserDomes(gameObjectVariables, xx, yy, alpha, 140 + domeAngle / 4, rg, rg, 255);

				this.featherU.draw(xx + 13, yy - 25, (int) featherAngle, alpha, 4, 29, rg, rg, 255);
				this.featherD.draw(xx + 13, yy + 25, -(int) featherAngle, alpha, 4, 2, rg, rg, 255);

				this.body.draw (xx + 32, yy, 0, alpha, (this.body.getWidth () >> 1) - 16, this.body.getHeight () >> 1, rg, rg, 255);

				this.sat.draw (xx - 10 - this.satX, yy - 25 + this.satY, this.angle, alpha, 10, 11, rg, rg, 255);
				this.sat.draw (xx - 10 - this.satX, yy + 25 - this.satY, - this.angle, alpha, 10, 12, rg, rg, 255);
			}
		}

		private void drawTail(GameObjectVariables gameObjectVariables, int xx, int yy, int alpha, int r, int g, int b) {
			bigFeatherU.draw(xx - tail.getWidth() + 50, yy + 1, (int)(- (featherAngle / 1.05f + 180)), alpha, 12, 34, r, g, b);
			bigFeatherD.draw (xx - tail.getWidth () + 50, yy - 1, (int)(featherAngle / 1.05f + 180), alpha, 12, 8, r, g, b);

			tail.draw(xx + 10, yy, 0, alpha, tail.getWidth(), tail.getHeight() >> 1, r, g, b);
		}

		private void drawLaserDomes(GameObjectVariables gameObjectVariables, int xx, int yy, int alpha, float rotation, int r, int g, int b) {
			// Without extra pods nothing is drawn, and the stored pod positions keep their old
			// values.
			if (!GameDifficultyParameters.extraPods) return;

			pin.draw(xx, yy, rotation, alpha, 0, pin.getHeight() >> 1, r, g, b);

			// Rotating (pin width, 0) gives the pin tip offset, where the pod is drawn. The tmp
			// vector is shared scratch, so it is read straight after rotate.
			gameObjectVariables.vectorUtil.rotate (pin.getWidth (), 0.0f, rotation);
			xx += (int) gameObjectVariables.vectorUtil.tmpVectorX;
			yy += (int) gameObjectVariables.vectorUtil.tmpVectorY;

			pod.draw(xx, yy, 0, alpha, pod.getWidth() >> 1, pod.getHeight() >> 1, r, g, b);
			// The rotation's size is at least 140, so it is never 0 and the sign always separates
			// upper from lower.
			if (rotation < 0) {
				podXU = xx;
				podYU = yy;
			} else {
				podXD = xx;
				podYD = yy;
			}
		}


		private void drawBigFeathers(int xx, int yy, int alpha, int rr, int gg, int bb) {
			// The lower side negates each angle to mirror the upper one. For example, featherAngle
			// 20 gives upper angles of -120, -115 and -142 after int truncation.
			if (GameDifficultyParameters.extraWings) {
				bigFeatherU.draw(xx + 13, yy - 25, (int)(featherAngle / 1.05f - EXTRAWING_ROT_2), alpha, 12, 34, rr, gg, bb);
				bigFeatherU.draw(xx + 13, yy - 25, (int)(featherAngle / 2.05f - EXTRAWING_ROT_3), alpha, 12, 34, rr, gg, bb);
				bigFeatherU.draw(xx + 13, yy - 25, (int)(featherAngle / 1.55f - EXTRAWING_ROT_1), alpha, 12, 34, rr, gg, bb);

				bigFeatherD.draw(xx + 13, yy + 25, -(int)(featherAngle / 1.05f - EXTRAWING_ROT_2), alpha, 12, 8, rr, gg, bb);
				bigFeatherD.draw(xx + 13, yy + 25, -(int)(featherAngle / 2.05f - EXTRAWING_ROT_3), alpha, 12, 8, rr, gg, bb);
				bigFeatherD.draw(xx + 13, yy + 25, -(int)(featherAngle / 1.55f - EXTRAWING_ROT_1), alpha, 12, 8, rr, gg, bb);
			}
			bigFeatherU.draw(xx + 13, yy - 25, (int)(featherAngle / 1.15f - 15), alpha, 12, 34, rr, gg, bb);
			bigFeatherD.draw(xx + 13, yy + 25, -(int)(featherAngle / 1.15f - 15), alpha, 12, 8, rr, gg, bb);

			bigFeatherU.draw(xx + 13, yy - 25, (int)(featherAngle / 1.65f - 35), alpha, 12, 34, rr, gg, bb);
			bigFeatherD.draw(xx + 13, yy + 25, -(int)(featherAngle / 1.65f - 35), alpha, 12, 8, rr, gg, bb);
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			this.shieldStarRotation += 5;

			this.angle += 3;
			this.flameX += 20;
			if (this.flameX == 30)
				this.flameX = -30;

			this.bulletCreatedInfoForDrone = false;
			// Because input sets the flag again on each frame a button is held, holding a button
			// fires on every update.
			if (this.createBullet) {
				this.createBullet = false;
				this.bulletCreatedInfoForDrone = true;
				this.createMainBullet(gameObjectCreator);
			}

			if (GameDifficultyParameters.berzerk) {
				// Each axis gets random()*6-3 added. For example, a random value of 0.5 leaves the
				// ship in place and 0 moves it by -3.
				this.x += (float) (Main.math.random () * 6) - 3;
				this.y += (float) (Main.math.random () * 6) - 3;
			}

			// Code that reads gameObjectVariables sees the x position shifted 30 past the ship's
			// own x.
			gameObjectVariables.x = this.x + 30;
			gameObjectVariables.y = this.y;

			this.featherAngle += this.fad;
			// fad of 0.5 steps exactly from 0 to 20 and back, flipping its sign at each end.
			if (this.featherAngle >= 20 || this.featherAngle <= 0) {
				this.fad = -this.fad;
			}


			this.domeAngle += this.dad;
			// dad of 0.3 is not exact in float, so the bounce can pass 15 or 0 slightly before the
			// sign flips.
			if (this.domeAngle >= 15 || this.domeAngle <= 0) {
				this.dad = -this.dad;
			}
		}

		/// <summary>
		/// Maps a button to a colour: A green, B red, X blue, Y yellow. Any other value gives null.
		/// </summary>
		public MainBulletSmall getSmallBulletForGamePadButton(int createBulletButton) {
			if (createBulletButton == GamepadButton.A) {
				return gameObjectCollection.mainBulletSmallGreen;
			} else if (createBulletButton == GamepadButton.B) {
				return gameObjectCollection.mainBulletSmallRed;
			} else if (createBulletButton == GamepadButton.X) {
				return gameObjectCollection.mainBulletSmallBlue;
			} else if (createBulletButton == GamepadButton.Y) {
				return gameObjectCollection.mainBulletSmallYellow;
			}
			return null;
		}

		public MainBullet getBulletForGamePadButton(int createBulletButton) {
			if (createBulletButton == GamepadButton.A) {
				return gameObjectCollection.mainBulletGreen;
			} else if (createBulletButton == GamepadButton.B) {
				return gameObjectCollection.mainBulletRed;
			} else if (createBulletButton == GamepadButton.X) {
				return gameObjectCollection.mainBulletBlue;
			} else if (createBulletButton == GamepadButton.Y) {
				return gameObjectCollection.mainBulletYellow;
			}
			return null;
		}

		public void createMainBullet (GameObjectCreator gameObjectCreator) {

			// bulletVariables is refilled between addMainBullet calls. Fields that are not
			// reassigned, such as letter, hitsLeft and speed 38, carry over to every later bullet
			// in this call, so the order of the assignments matters.
			this.mainBullet = getBulletForGamePadButton(createBulletButton);

			// Starting from -1, the first call uses 1. The first straight bullet then leaves the
			// upper satellite at y - 25 + satY and the third leaves the lower one; the next call
			// reverses them.
			this.everyOtherY *= -1;

			this.bulletVariables.letter = this.createBulletButton;
			this.bulletVariables.x = this.x - 10 - this.satX;
			this.bulletVariables.y = this.y - 25 * this.everyOtherY + this.satY * this.everyOtherY;
			this.bulletVariables.hitsLeft = 0;
			this.bulletVariables.facing = 0;
			this.bulletVariables.direction = this.bulletVariables.facing;
			this.bulletVariables.speed = this.bulletSpeed;
			gameObjectCreator.addMainBullet (this.mainBullet, this.bulletVariables);


			this.bulletVariables.letter = this.createBulletButton;
			this.bulletVariables.x = this.x - 10 - this.satX;
			this.bulletVariables.y = this.y - 25 + this.satY;
			this.bulletVariables.hitsLeft = 0;
			// The second and fourth bullets leave the upper and lower satellites at -45 and 45.
			this.bulletVariables.facing = -45;
			this.bulletVariables.direction = this.bulletVariables.facing;
			gameObjectCreator.addMainBullet (this.mainBullet, this.bulletVariables);

			this.bulletVariables.x = this.x - 10 - this.satX;
			this.bulletVariables.y = this.y + 25 * this.everyOtherY - this.satY * this.everyOtherY;
			this.bulletVariables.facing = 0;
			this.bulletVariables.direction = this.bulletVariables.facing;
			gameObjectCreator.addMainBullet (this.mainBullet, this.bulletVariables);

			this.bulletVariables.x = this.x - 10 - this.satX;
			this.bulletVariables.y = this.y + 25 - this.satY;
			this.bulletVariables.facing = 45;
			this.bulletVariables.direction = this.bulletVariables.facing;
			gameObjectCreator.addMainBullet (this.mainBullet, this.bulletVariables);

			if (GameDifficultyParameters.extraPods) {
				// Pod bullets start from the positions drawLaserDomes stored during the last draw
				// of the live ship.
				this.bulletVariables.x = podXU;
				this.bulletVariables.y = podYU;
				this.bulletVariables.facing = 0;
				this.bulletVariables.direction = 0;
				gameObjectCreator.addMainBullet(this.mainBullet, this.bulletVariables);

				this.bulletVariables.x = podXD;
				this.bulletVariables.y = podYD;
				this.bulletVariables.facing = 0;
				this.bulletVariables.direction = 0;
				gameObjectCreator.addMainBullet(this.mainBullet, this.bulletVariables);
			}

			if (GameDifficultyParameters.extraWings) {
				this.mainBulletSmall = getSmallBulletForGamePadButton(createBulletButton);

				// The base is x - 32 and the radius is the big feather width minus 24, rotated by
				// the same angles as drawBigFeathers. The lower three bullets negate the angle, as
				// the drawing does.
				float xx = x - 32;
				float yy = y;

				float distance = bigFeatherU.getWidth() - 24;

				bulletVariables.facing = 0;
				bulletVariables.direction = 0;

				bulletVariables.vectorUtil.rotate(distance, 0, featherAngle / 1.05f - EXTRAWING_ROT_2);
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy - 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);

				bulletVariables.vectorUtil.rotate(distance, 0, -(featherAngle / 1.05f - EXTRAWING_ROT_2));
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy + 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);


				bulletVariables.vectorUtil.rotate(distance, 0, featherAngle / 2.05f - EXTRAWING_ROT_3);
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy - 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);

				bulletVariables.vectorUtil.rotate(distance, 0, -(featherAngle / 2.05f - EXTRAWING_ROT_3));
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy + 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);


				bulletVariables.vectorUtil.rotate(distance, 0, featherAngle / 1.55f - EXTRAWING_ROT_1);
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy - 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);

				bulletVariables.vectorUtil.rotate(distance, 0, -(featherAngle / 1.55f - EXTRAWING_ROT_1));
				bulletVariables.x = bulletVariables.vectorUtil.tmpVectorX + xx;
				bulletVariables.y = bulletVariables.vectorUtil.tmpVectorY + yy + 25;
				gameObjectCreator.addMainBullet(this.mainBulletSmall, this.bulletVariables);
			}

			if (GameDifficultyParameters.lance) {
				this.bulletVariables.x = x + lance.getWidth();
				this.bulletVariables.y = y;
				this.bulletVariables.facing = 0;
				this.bulletVariables.direction = this.bulletVariables.facing;
				gameObjectCreator.addMainBullet(this.mainBullet, this.bulletVariables);
			}

			if (GameDifficultyParameters.tail) {
				// The tail shot starts one tail width behind x with facing 180, opposite to the
				// straight shots at 0.
				this.bulletVariables.x = x - tail.getWidth();
				this.bulletVariables.y = y;
				this.bulletVariables.facing = 180;
				this.bulletVariables.direction = this.bulletVariables.facing;
				gameObjectCreator.addMainBullet(this.mainBullet, this.bulletVariables);
			}

		}

		public void updatePlayerAction(InputHelper inputHelper) {

			// Moves every entry one slot toward index 0, dropping the oldest. The last slot is
			// written after clamping.
			for (var a = 0; a < lastPositons.Length - 1; a++) {
				lastPositons [a] [0] = lastPositons [a + 1] [0];
				lastPositons [a] [1] = lastPositons [a + 1] [1];
			}
	
			// Up wins over down. Any vertical move grows satY by 1 and no vertical input shrinks
			// it, clamped to 0..15.
			if (inputHelper.button [InputHelper.UP]) {
				this.y -= this.speed;
				this.satY++;
			} else if (inputHelper.button [InputHelper.DOWN]) {
				this.y += this.speed;
				this.satY++;
			} else {
				this.satY--;
			}
			if (this.satY < 0) {
				this.satY = 0;
			} else if (this.satY > 15) {
				this.satY = 15;
			}

			// Moving pushes satX by 2 in the direction of travel. With no horizontal input it
			// eases back toward 0 by 1 per update, so from 16 it takes 16 idle updates.
			if (inputHelper.button [InputHelper.LEFT]) {
				this.x -= this.speed;
				this.satX -= 2;
			} else if (inputHelper.button [InputHelper.RIGHT]) {
				this.x += this.speed;
				this.satX += 2;
			} else if (this.satX > 0) {
				this.satX--;
			} else if (this.satX < 0) {
				this.satX++;
			}
			if (this.satX < -16) {
				this.satX = -16;
			} else if (this.satX > 16) {
				this.satX = 16;
			}


			// Only one button counts per update, checked in the order B, A, X, Y. Releasing all of
			// them leaves createBullet unchanged; update clears it after firing.
			if (inputHelper.button [InputHelper.FIREBUTTON2]) {
				this.createBullet = true;
				this.createBulletButton = GamepadButton.B;
			} else if (inputHelper.button [InputHelper.FIREBUTTON1]) {
				this.createBullet = true;
				this.createBulletButton = GamepadButton.A;
			} else if (inputHelper.button [InputHelper.FIREBUTTON3]) {
				this.createBullet = true;
				this.createBulletButton = GamepadButton.X;
			} else if (inputHelper.button [InputHelper.FIREBUTTON4]) {
				this.createBullet = true;
				this.createBulletButton = GamepadButton.Y;
			}

			// Keeps the ship 64 from the left and right edges and 48 from the top and bottom.
			if (this.x < 64) {
				this.x = 64;
			}
			if (this.y < 48) {
				this.y = 48;
			}
			if (this.x > Main.screenWidth - 64) {
				this.x = Main.screenWidth - 64;
			}
			if (this.y > Main.screenHeight - 48) {
				this.y = Main.screenHeight - 48;
			}

			lastPositons [lastPositons.Length - 1] [0] = (int)this.x;
			lastPositons [lastPositons.Length - 1] [1] = (int)this.y;
		}

		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return 0;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return 0;
		}
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
	
		}
		/// <summary>
		/// Restores the start state and fills the whole trail with the start point so no stale
		/// copies are drawn. It also refills energy to energyMax.
		/// </summary>
		public void reset() {
			this.x = 220;
			this.y = 360;
			this.speed = 5;
			this.satY = 0;
			this.satX = 0;
			this.flameX = 10;
			this.angle = 0;
			for (var a = 0; a < lastPositons.Length; a++) {
				lastPositons [a] [0] = 220;
				lastPositons [a] [1] = 360;
			}
			GameDifficultyParameters.energy = GameDifficultyParameters.energyMax;
			bulletCreatedInfoForDrone = false;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {

		}

		/// <summary>
		/// Draws the cockpit alone at the live position, with no trail copy or tint; draw does not
		/// call it.
		/// </summary>
		public void drawCockPit () {
			mainCockPit.draw ((int)this.x, (int)this.y, 0, 255, mainCockPit.getWidth() >> 1, mainCockPit.getHeight() >> 1);
		}
	}
}
