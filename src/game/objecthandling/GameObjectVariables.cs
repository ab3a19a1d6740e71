/*
 * Holds the state of one game object and drives it each frame. init reloads the fields from a
 * template instance, assigns a fresh uid from the static counter, and then lets the GameObject
 * behaviour and the movement script set themselves up. update runs the mother's childUpdate, then
 * the object's own update, then its script, while draw and drawButton hand off to the GameObject.
 * An object whose gameObject is null is skipped by update and draw, which is how scripts and
 * collisions remove it. A mother link counts only while the mother's uid still equals motherUid.
 */
using com.welsavio.engine.game.objecthandling.bulletpatterns;
using com.welsavio.engine.game.objecthandling.enemies;
using com.welsavio.engine.game.objecthandling.movement;
using com.welsavio.engine.game.objecthandling.util;

namespace com.welsavio.engine.game.objecthandling
{
    public class GameObjectVariables
    {
        /// <summary>
        /// Shared uid source; every init takes the next value, so a re-initialised instance never
        /// keeps its old uid.
        /// </summary>
        public static int uidCounter;

        public int uid;

        public int arrayIndex;

        public float x;
        public float y;
        public float facing;
        public float direction;
        public float speed;
        public Vector2D vectorUtil = new Vector2D();

        /// <summary>
        /// Parent object; motherUid records the parent's uid at init so a re-initialised parent can
        /// be told apart from the original.
        /// </summary>
        public GameObjectVariables mother;
        public int motherUid;
        public int motherOffsetX;
        public int motherOffsetY;

        public Script script;
        public ScriptVariables scriptVariables = new ScriptVariables();

        public float hitsMax;
        public float hitsLeft;

        public int letter;

        public GameObject gameObject;
        public GamepadButton button;
        public float scale = 1.0f;
        public CollisionSize collisionSize = new CollisionSize();

        public float buttonIntroScale;
        public float tailRot;
        public float tailRotDir = 0.03f;

        public static float InitialbuttonIntroScale = 4;

        /// <summary>
        /// General per-object values whose meaning depends on the GameObject type; init copies them
        /// from the template.
        /// </summary>
        public float tmp1;
        public float tmp2;
        public float tmp3;
        public float tmp4;
        public float tmp5;
        public float tmp6;
        public float tmp7;

        public bool enemyGlow;

        public int childNumber;

        public int pasPosL;

        public int pasPosMax = 500;
        public PositionAndRotation[] pastPositions;
        public int pastPositionIndex;

        public bool okToAddnextEnemy;

        public float width;

        public int createdByButton;

        /// <summary>
        /// The mother's childUpdate runs first so the child can be placed relative to its parent
        /// before its own update and script step.
        /// </summary>
        public void update(GameObjectCreator gameObjectCreator)
        {
            if (gameObject != null)
            {
                if (mother != null)
                {
                    if (mother.gameObject != null)
                    {
                        if (mother.uid == motherUid)
                        {
                            mother.gameObject.childUpdate(gameObjectCreator, this, mother);
                        }
                    }
                }
                gameObject.update(gameObjectCreator, this);
                if (script != null)
                {
                    script.next(gameObjectCreator, this, scriptVariables);
                }
            }
        }

        public void draw(GameObjectCreator gameObjectCreator)
        {
            if (gameObject != null)
            {
                // The glow is drawn before the object so it sits behind it, at the button
                // position.
                if (button != null && enemyGlow)
                {
                    button.drawBehindEnemyGlow(gameObjectCreator, this, (int)gameObject.getButtonX(this), (int)gameObject.getButtonY(this));
                }

                gameObject.draw(this);
            }
        }

        public void drawButton(GameObjectCreator gameObjectCreator)
        {
            if (gameObject != null && button != null)
            {
                gameObject.drawButton(this);
            }
        }

        /// <summary>
        /// Rotates the vector (speed, 0) by direction and adds the result to the position, so a
        /// negative speed moves the object backwards along direction.
        /// </summary>
        public void moveWithSpeedAndDirection()
        {
            vectorUtil.rotate(speed, 0, direction);
            x += vectorUtil.tmpVectorX;
            y += vectorUtil.tmpVectorY;
        }

        public void init(int arrayIndex, GameObject gameObject, GameObjectVariables initVariables, GameObjectCreator gameObjectCreator)
        {
            uid = uidCounter;
            ++uidCounter;
            this.gameObject = gameObject;
            this.arrayIndex = arrayIndex;

            x = initVariables.x;
            y = initVariables.y;
            facing = initVariables.facing;
            direction = initVariables.direction;
            speed = initVariables.speed;

            button = initVariables.button;

            tailRot = -2 + (float)(Main.math.random() * 4.0);
            tailRotDir = 0.03f;
            buttonIntroScale = InitialbuttonIntroScale;

            letter = initVariables.letter;

            tmp1 = initVariables.tmp1;
            tmp2 = initVariables.tmp2;
            tmp3 = initVariables.tmp3;
            tmp4 = initVariables.tmp4;
            tmp5 = initVariables.tmp5;
            tmp6 = initVariables.tmp6;
            tmp7 = initVariables.tmp7;

            hitsLeft = initVariables.hitsLeft;
            hitsMax = hitsLeft;

            script = initVariables.script;
            scriptVariables.reset();
            if (script != null)
            {
                script.init(this, scriptVariables);
            }

            scale = initVariables.scale;

            // Copies width and height rather than the reference, so this instance does not share
            // the template's CollisionSize.
            collisionSize.width = initVariables.collisionSize.width;
            collisionSize.height = initVariables.collisionSize.height;

            bulletPatternVariables.clear();

            mother = initVariables.mother;
            if (mother != null)
            {
                motherUid = initVariables.mother.uid;
            }
            motherOffsetX = initVariables.motherOffsetX;
            motherOffsetY = initVariables.motherOffsetY;

            childNumber = initVariables.childNumber;

            pastPositionIndex = 0;

            okToAddnextEnemy = initVariables.okToAddnextEnemy;

            width = initVariables.width;

            enemyGlow = true;

            // gameObject.init runs after the template fields are copied and may overwrite them.
            // The difficulty scaling below then applies to whatever hit count it leaves, truncated
            // to a whole number: 3 hits at numberOfHits 1.5 gives 4.
            gameObject.init(this, gameObjectCreator);
            hitsLeft = (int)(hitsLeft * GameDifficultyParameters.numberOfHits);
            hitsMax = hitsLeft;

            // On single-button stages, each object that has a button gets the collection's buttonA
            // instead.
            if (GameDifficultyParameters.singleButtonStage && button != null)
            {
                button = gameObjectCreator.getObjectCollection().buttonA;
            }
        }

        /// <summary>
        /// Measures from this object's button point, not from x and y, so gameObject must be set.
        /// </summary>
        public float distanceTo(float x2, float y2)
        {
            return vectorUtil.vectorLen(gameObject.getButtonX(this), gameObject.getButtonY(this), x2, y2);
        }

        public BulletPatternVariables bulletPatternVariables = new BulletPatternVariables();

        /// <summary>
        /// Called on a main bullet against an enemy opp. A hit needs opp to have a button matching
        /// this bullet's letter, and the two button points must be closer than collisionSize.width
        /// plus 12.
        /// </summary>
        public bool checkMainbulletVsEnemyCollision(bool smallBullet, GameObjectVariables opp, GameObjectCreator gameObjectCreator)
        {
            if (opp.button == null)
            {
                return false;
            }

            if (opp.button.isLetter(letter) && distanceTo(opp.gameObject.getButtonX(opp), opp.gameObject.getButtonY(opp)) < collisionSize.width + 12)
            {
                // The bullet loses one hit. The enemy loses 0.5 from a small bullet, otherwise
                // mainPower, which is doubled in berzerk mode.
                hitsLeft -= 1;
                if (smallBullet)
                {
                    opp.hitsLeft -= 0.5f;
                }
                else
                {
                    if (GameDifficultyParameters.berzerk)
                    {
                        opp.hitsLeft -= GameDifficultyParameters.mainPower * 2;
                    }
                    else
                    {
                        opp.hitsLeft -= GameDifficultyParameters.mainPower;
                    }
                }

                // gameObjectCreator.hit decides whether each side is destroyed; a destroyed enemy
                // also has its bullets neutralised.
                if (gameObjectCreator.hit(this))
                {
                    gameObject = null;
                }
                if (gameObjectCreator.hit(opp))
                {
                    opp.gameObject = null;
                    gameObjectCreator.neutralizeBullets(opp);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the position lies more than margin beyond the screen on any side; with margin
        /// 50, x = -51 counts as outside.
        /// </summary>
        public bool outSideScreen(int margin)
        {
            return (y > Main.screenHeight + margin || y < -margin || x > Main.screenWidth + margin || x < -margin);
        }

        /// <summary>
        /// The mother counts only if its object is alive and its uid still matches the one recorded
        /// at init, which catches a parent instance that has since been re-initialised.
        /// </summary>
        public bool hasMother()
        {
            return mother != null && mother.gameObject != null && mother.uid == motherUid;
        }
    }
}
