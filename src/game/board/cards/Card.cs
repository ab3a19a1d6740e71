/*
 * Defines playing cards that are drawn with a flip animation, applied to the global game
 * parameters, and picked by weighted chance. draw turns a rotation angle into a scale and shows
 * the back image once the angle passes 90 degrees. use switches on a TYPE_ constant and changes
 * static GameDifficultyParameters fields. It reports through ChangeAndUsed whether the card was
 * consumed and whether the game state should change. setProbability gives a card a half-open slice
 * of a number range, and isWithingProbability tells whether a drawn value falls in that slice, so
 * cards can be chained to share one range.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.objecthandling;

namespace com.welsavio.engine.game.board.cards
{
	public class Index {
		public int index;
	}

	/// <summary>
	/// A card holds only its images, texts and probability slice; its type is not stored and is
	/// passed to use as cardType by the caller.
	/// </summary>
	public class Card {
		public const int INSTANT = 0;
		public const int BOARD = 1;
		public const int GAME = 2;

		public const int TYPE_KEY = 0;
		public const int TYPE_WINGS = 1;
		public const int TYPE_PODS = 2;
		public const int TYPE_TAIL = 3;
		public const int TYPE_LANCE = 4;
		public const int TYPE_STAR_BOOST_500 = 5;
		public const int TYPE_ORBITAL_NUKE = 6;
		public const int TYPE_MAP = 7;
		public const int TYPE_LIFE_UP = 8;
		public const int TYPE_SINGLE_BUTTON_STAGE = 9;
		public const int TYPE_PINK= 10;
		public const int TYPE_STAR_BOMB = 11;
		public const int TYPE_PARALYZE = 12;
		public const int TYPE_BERZERK = 13;
		public const int TYPE_SHIELD = 14;
		public const int TYPE_SHIELD_HI = 15;
		public const int TYPE_DRONE_CARD_SEAKER = 16;
		public const int TYPE_DRONE_DOUBLE = 17;
		public const int TYPE_DRONE_BULLET_MAGNET = 18;
		public const int TYPE_DRONE = 19;
		public const int TYPE_TIP_1 = 20;
		public const int TYPE_TIP_2 = 21;
		public const int TYPE_TIP_3 = 22;
		public const int TYPE_TIP_4 = 23;
		public const int TYPE_TIP_5 = 24;
		public const int TYPE_TIP_6 = 25;
		public const int TYPE_TIP_7 = 26;
		
		/// <summary>
		/// Integer weights; given as the width i to setProbability, a weight of 0 yields an empty
		/// slice [start, start), which isWithingProbability never matches.
		/// </summary>
		public const int TYPE_STAR_BOOST_500_PROBABILITY = 30;
		public const int TYPE_DRONE_CARD_SEAKER_PROBABILITY = 7;
		public const int TYPE_DRONE_PROBABILITY = 7;
		public const int TYPE_SHIELD_PROBABILITY = 6;
		public const int TYPE_DRONE_DOUBLE_PROBABILITY = 5;
		public const int TYPE_TIP_PROBABILITY = 5;
		public const int TYPE_MAP_PROBABILITY = 5;
		public const int TYPE_LIFE_UP_PROBABILITY = 4;
		public const int TYPE_PARALYZE_PROBABILITY = 4;
		public const int TYPE_SHIELD_HI_PROBABILITY = 4;
		public const int TYPE_DRONE_BULLET_MAGNET_PROBABILITY = 3;
		public const int TYPE_STAR_BOMB_PROBABILITY = 3;
		public const int TYPE_ORBITAL_NUKE_PROBABILITY = 3;
		public const int TYPE_BERZERK_PROBABILITY = 3;
		public const int TYPE_WINGS_PROBABILITY = 3;
		public const int TYPE_PINK_PROBABILITY = 2;
		public const int TYPE_SINGLE_BUTTON_STAGE_PROBABILITY = 2;
		
		public const int TYPE_PODS_PROBABILITY = 0;
		public const int TYPE_TAIL_PROBABILITY = 0;
		public const int TYPE_LANCE_PROBABILITY = 0;
		public const int TYPE_KEY_PROBABILITY = 0;
		
		private ImageAdapter faceDown;
		private ImageAdapter background;
		private ImageAdapter image;
		private string title;
		private string description;
		/// <summary>
		/// The default slice [0, 1) matches only the value 0 until setProbability is called.
		/// </summary>
		private int probabilityStart = 0;
		private int probabilityEnd = 1;
		
		public Card(string title, string description, ImageAdapter faceDown, ImageAdapter background,
					ImageAdapter image) {
			this.title = title;
			this.description = description;
			this.background = background;
			this.image = image;
			this.faceDown = faceDown;
		}
		
		/// <summary>
		/// Draws only the back image at one uniform scale, without the angle-driven scale that draw
		/// computes.
		/// </summary>
		public void drawFaceDownOnly(float x, float y, int alpha, float scale) {
			faceDown.draw((int)x, (int)y, 0, 
					alpha, faceDown.getWidth() >> 1, faceDown.getHeight() >> 1,
					255, 255, 255, scale);
		}
		
		/// <summary>
		/// The angle is reduced modulo 360 and folded so that 181..359 mirror 179..1; for example
		/// 270 becomes 90.
		/// </summary>
		public void draw(float x, float y, int alpha, int rotation, float scale) {
			rotation %= 360;
			if (rotation >= 180) { 
				rotation = 360 -  rotation;
			}
			// 0.011111111 is 1/90, so rotationScale = scale × (90 − rotation) / 90: 0 gives scale,
			// 90 gives 0, 180 gives −scale; rotation 135 with scale 1 gives −0.5.
			float rotationScale = scale * (0.011111111f * (90 - rotation));

			// A negative value means the card has turned past edge-on, so the back is drawn with
			// the sign removed (135 gives 0.5); only the first of the two scale arguments follows
			// the angle.
			if (rotationScale < 0) {
				rotationScale *= -1;
				faceDown.draw((int)x, (int)y, 0, 
						alpha, faceDown.getWidth() >> 1, faceDown.getHeight() >> 1,
						255, 255, 255, rotationScale, scale);
			} else {
				// Front side: background first, then image over it, both at the same point with a
				// pivot of half width and half height.
				background.draw((int)x, (int)y, 0, 
						alpha, background.getWidth() >> 1, background.getHeight() >> 1,
						255, 255, 255, rotationScale, scale);
				image.draw((int)x, (int)y, 0, 
						alpha, image.getWidth() >> 1, image.getHeight() >> 1,
						255, 255, 255, rotationScale, scale);
			}
		}
		
		public string getTitle() {
			return this.title;
		}
		
		public string getDescription() {
			return description;
		}

		/// <summary>
		/// Starts by assuming the card is consumed with no state change; branches whose effect is
		/// already active reset used to false, so the caller can keep a refused card. An unknown
		/// cardType falls to default and still counts as used.
		/// </summary>
		public void use(ChangeAndUsed changeAndUsed, int cardType,
						SoundEffectsCollection soundEffectCollection) {
			changeAndUsed.used = true;
			changeAndUsed.changeState = false;
			switch (cardType) {
			default:
				break;
			case TYPE_STAR_BOMB:
				// Refused while a bomb is already held.
				if (!GameDifficultyParameters.bombAtDeath) {
					GameDifficultyParameters.bombAtDeath = true;
					soundEffectCollection.cardPickup.play(0, 0, 50);
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_SHIELD:
				// Shields apply only while energy is 0; both the maximum and the current energy
				// are set, to 3 here and to 5 for TYPE_SHIELD_HI.
				if (GameDifficultyParameters.energy == 0) {
					GameDifficultyParameters.energyMax = 3;
					GameDifficultyParameters.energy = 3;
					soundEffectCollection.shieldMaxUp.play(0, 0, 50);
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_SHIELD_HI:
				if (GameDifficultyParameters.energy == 0) {
					GameDifficultyParameters.energyMax = 5;
					GameDifficultyParameters.energy = 5;
					soundEffectCollection.shieldMaxUp.play(0, 0, 50);
				} else {
					changeAndUsed.used = false;
				}
				break;
			// Never refused, and lives has no upper limit here.
			case TYPE_LIFE_UP:
				GameDifficultyParameters.lives++;
				soundEffectCollection.shieldMaxUp.play(0, 0, 50);
				break;
			// At most one level-up per card: with next 600 and experience 400, the total of 900
			// drops to 300 and levelUp raises next. Either the star sound or the level-up sound
			// plays, never both.
			case TYPE_STAR_BOOST_500:
				GameDifficultyParameters.experience+= 500;
				if (GameDifficultyParameters.experience >= GameDifficultyParameters.next) {
					GameDifficultyParameters.experience -= GameDifficultyParameters.next;
					levelUp(soundEffectCollection);
				} else {
					soundEffectCollection.starPickup.play(0, 0, 50);
				}
				break;
			case TYPE_PARALYZE:
				if (!GameDifficultyParameters.paralyzedEnemies) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.paralyzedEnemies = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			// Wings level up with only the level-up sound, while pods, lance and tail also play
			// the card pickup sound.
			case TYPE_WINGS:
				if (!GameDifficultyParameters.extraWings) {
					levelUp(soundEffectCollection);
					GameDifficultyParameters.extraWings = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_PODS:
				if (!GameDifficultyParameters.extraPods) {
					levelUp(soundEffectCollection);
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.extraPods = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_LANCE:
				if (!GameDifficultyParameters.lance) {
					levelUp(soundEffectCollection);
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.lance = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_TAIL:
				if (!GameDifficultyParameters.tail) {
					levelUp(soundEffectCollection);
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.tail = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_PINK:
				if (!GameDifficultyParameters.onlyPinkBullets) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.onlyPinkBullets = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_SINGLE_BUTTON_STAGE:
				if (!GameDifficultyParameters.singleButtonStage) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.singleButtonStage = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			// All drone cards share droneType, and DRONE_NONE means no drone, so a second drone
			// card of any kind is refused.
			case TYPE_DRONE:
				if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_NONE) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_SINGLE_EXTRA;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_DRONE_BULLET_MAGNET:
				if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_NONE) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_BULLET_MAGNET;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_DRONE_DOUBLE:
				if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_NONE) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_DOUBLE_EXTRA;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_DRONE_CARD_SEAKER:
				if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_NONE) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_CARD_SEAKER;
				} else {
					changeAndUsed.used = false;
				}
				break;
			case TYPE_BERZERK:
				if (!GameDifficultyParameters.berzerk) {
					soundEffectCollection.cardPickup.play(0, 0, 50);
					GameDifficultyParameters.berzerk = true;
				} else {
					changeAndUsed.used = false;
				}
				break;
			// Map, orbital nuke and key are never refused and are the only cards that set
			// changeState for the caller.
			case TYPE_MAP:
				soundEffectCollection.cardPickup.play(0, 0, 50);
				GameDifficultyParameters.mapReveal = GameDifficultyParameters.MAP_REVEAL_1;
				changeAndUsed.changeState = true;
				break;
			case TYPE_ORBITAL_NUKE:
				soundEffectCollection.cardPickup.play(0, 0, 50);
				GameDifficultyParameters.orbitNuke = GameDifficultyParameters.ORBIT_NUKE_1;
				changeAndUsed.changeState = true;
				break;
			case TYPE_KEY:
				soundEffectCollection.cardPickup.play(0, 0, 50);
				GameDifficultyParameters.unlock = true;
				changeAndUsed.changeState = true;
				break;
			// Tips have no effect and always report used = false.
			case TYPE_TIP_1:
			case TYPE_TIP_2:
			case TYPE_TIP_3:
			case TYPE_TIP_4:
			case TYPE_TIP_5:
			case TYPE_TIP_6:
			case TYPE_TIP_7:
				changeAndUsed.used = false;
				break;
			}
		}

		/// <summary>
		/// Multiplies the experience threshold by nextMultiplier and truncates the result to int
		/// (1000 × 1.5 gives 1500). Then adds the per-level increments to power and power scale.
		/// </summary>
		private void levelUp(SoundEffectsCollection soundEffectCollection) {
			GameDifficultyParameters.next = (int)(GameDifficultyParameters.next * GameDifficultyParameters.nextMultiplier);
			GameDifficultyParameters.mainPowerScale += GameDifficultyParameters.mainPowerScaleIncrese;
			GameDifficultyParameters.mainPower += GameDifficultyParameters.mainPowerIncrese;
			soundEffectCollection.levelup.play(0, 0, 50);
		}

		/// <summary>
		/// Stores the slice [probabilityStart, probabilityStart + i) and returns its end, which the
		/// next card can take as its start: 0 with width 30 gives [0, 30) and returns 30, then
		/// width 7 gives [30, 37).
		/// </summary>
		public int setProbability(int probabilityStart, int i) {
			this.probabilityStart = probabilityStart;
			this.probabilityEnd = probabilityStart + i;
			return probabilityStart + i;
		}

		/// <summary>
		/// Inclusive start and exclusive end, so adjacent slices never both match one value.
		/// </summary>
		public bool isWithingProbability(int value) {
			return (value >= probabilityStart) && (value < probabilityEnd);
		}
	}
}
