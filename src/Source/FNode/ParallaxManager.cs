/*
 * Draws parallax background layers for a TMX map. Each layer holds one sprite or, as rain, a
 * changing set of drop sprites. ParallaxManager keeps layers in the order they are added.
 * loadAllNodes must run once before updateAll, because it creates each layer's sprite and sizes.
 * After that, updateAll moves every layer each frame, either scrolling at a fixed speed and
 * jumping back beside its follow layer when it leaves the screen, or panning in proportion to the
 * player's position across the map. Nothing updates while UI_Comms is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParallaxManager : FNode
{
    private List<ParallaxNode> p_layers;

    public ParallaxManager()
    {
        p_layers = new List<ParallaxNode>();
    }

    public void addNodeToManager(ParallaxNode node)
    {
        p_layers.Add(node);
    }

    public void loadAllNodes(FContainer map)
    {
        for (int i = 0; i < p_layers.Count; i++)
        {
            p_layers[i].initilize();
            map.AddChild(p_layers[i]);
            // Each MoveToBack places this layer behind those placed before it; foreground layers
            // are then brought to the front.
            p_layers[i].MoveToBack();
            p_layers[i].sortZ = 0;
            if (p_layers[i].isForeground)
            {
                p_layers[i].MoveToFront();
            }
        }
    }

    public void updateAll(Vector2 player, TMXMap map)
    {
        if (!UI_Comms.Active())
        {

            float mapwidth = map.mapWidth;

            for (int i = 0; i < p_layers.Count; i++)
            {
                // The default followIndex of 99 or any value out of range wraps to layer 0, and a
                // negative one wraps to the last layer.
                if (p_layers[i].followIndex >= p_layers.Count)
                {
                    p_layers[i].followIndex = 0;
                }
                else if (p_layers[i].followIndex < 0)
                {
                    p_layers[i].followIndex = p_layers.Count - 1;
                }
                if (p_layers[i].scrolls)
                {

                    if (p_layers[i].offScreen)
                    {
                        // Moves the layer to just right of its follow layer. For example, a follow
                        // layer at x 0 that is 800 wide, with this layer also 800 wide, gives x
                        // 800.
                        p_layers[i].x = p_layers[p_layers[i].followIndex].x +
                         p_layers[p_layers[i].followIndex].width / 2
                          + p_layers[i].width / 2;
                        p_layers[i].offScreen = false;
                        // The break ends this frame's update, so this layer and all later layers
                        // skip player-following and bottom-sticking until the next call.
                        break;
                    }
                    else
                    {
                        p_layers[i].scroll();
                    }
                }
                if (p_layers[i].movesWithPlayer)
                {
                    p_layers[i].moveWithPlayer(player, mapwidth);
                }
                if (p_layers[i].sticksToBottom)
                {
                    p_layers[i].stickToBottom(map);
                }

            }
        }
    }
}

public class ParallaxNode : FContainer
{
    private FSprite sprite;
    public float width;
    public float height;
    public bool needsAdditive;
    private string loadString;
    public float movespeed;
    public bool offScreen;
    public bool blink;
    public float blinkSpeed;
    private bool blinkDown;
    public bool sticksToBottom;
    public bool scrolls;
    public bool movesWithPlayer;
    public bool isForeground;
    public bool isRain;
    public List<FSprite> sprites;
    private float startingX;
    public float startY;
    private float maxTime;
    private float minTime;
    private float counter;
    public float xscroll;
    public bool rainx;

    public void ApplyShader(FShader shader)
    {
        this.sprite.shader = shader;
    }

    /// <summary>
    /// Index of the layer this one repositions beside after scrolling off screen; ParallaxManager
    /// wraps any out-of-range value.
    /// </summary>
    public int followIndex = 99;

    public ParallaxNode(string spriteElementTouse, bool movesWPlayer,
    bool scrollz, bool scrollsleft, float scrollspeed,
    float layerAlpha, bool bottomSticks, float startingSpot = 0f)
    {
        // width and height start at screen size; initilize replaces them with the sprite's size
        // for non-rain layers. Following the player takes precedence over scrolling, and scrolling
        // left negates the speed.
        sticksToBottom = bottomSticks;

        loadString = spriteElementTouse;
        width = Futile.screen.width;
        height = Futile.screen.height;
        if (movesWPlayer)
        {
            setMovesWithPlayer();
        }
        else if (scrollz)
        {

            scrolls = scrollz;
            if (scrollsleft)
            {
                movespeed = scrollspeed * -1;
            }
            else
            {
                movespeed = scrollspeed;
            }
        }
        alpha = layerAlpha;
        startingX = startingSpot;
    }

    public void setAsBlink(float spd)
    {
        blink = true;
        blinkSpeed = spd;
    }

    public void setAsRain(float max, float min, float startingY)
    {
        this.isRain = true;
        this.maxTime = max;
        this.minTime = min;
        this.startY = startingY;
        this.blinkDown = true;
    }

    /// <summary>
    /// Creates the sprite only once, so repeated calls keep it. Rain layers get no main sprite, use
    /// the screen size, and start a new empty drop list.
    /// </summary>
    public void initilize()
    {
        if (sprite == null && !isRain)
        {
            sprite = new FSprite(loadString);
            if (this.needsAdditive)
            {
                this.sprite.shader = FShader.Additive;
            }
            AddChild(sprite);
            width = sprite.width;
            height = sprite.height;
        }
        if (isRain)
        {
            width = Futile.screen.width;
            height = Futile.screen.height;
            sprites = new List<FSprite>();
        }
        else
        {
            y = startY;
        }
        x = startingX;
    }

    public void scroll()
    {
        if (blink)
        {
            // Alpha moves back and forth between 0 and 1 at blinkSpeed per second, scaled by game
            // speed.
            if (blinkDown)
            {
                alpha -= blinkSpeed * SettingsManager.modspeed * Time.deltaTime;
                if (alpha <= 0)
                {
                    blinkDown = false;
                }
            }
            else
            {
                alpha += blinkSpeed * SettingsManager.modspeed * Time.deltaTime;
                if (alpha >= 1)
                {
                    blinkDown = true;
                }
            }
        }
        if (!isRain)
        {
            x += movespeed * SettingsManager.modspeed * Time.deltaTime;
            // Only leftward exit is detected: the layer is off screen once its right edge passes
            // the screen's left edge. For example, with a 1024-wide screen and an 800-wide layer,
            // that happens at x -912.
            if (x <= -Futile.screen.halfWidth - width / 2)
            {
                offScreen = true;
            }
        }
        else
        {
            if (sprites != null)
            {
                if (counter <= 0)
                {
                    counter = UnityEngine.Random.Range(minTime, maxTime);

                    // Integer Range gives 0–4, so drop sprite names end in 1 through 5.
                    int random = UnityEngine.Random.Range(0, 5);

                    random++;
                    if (random > 5)
                    {
                        random = 5;
                    }
                    FSprite drop = new FSprite(loadString + random);
                    if (this.rainx)
                    {

                        // With rainx, drops enter at startY used as an x position, at a random
                        // height, and leave sideways; otherwise they start just above startY at a
                        // random x within the layer width.
                        drop.y = UnityEngine.Random.Range(-Futile.screen.height / 2, Futile.screen.height / 2);
                        drop.x = this.startY - drop.width / 2;
                    }
                    else
                    {

                        drop.y = startY + drop.height / 2;
                        drop.x = UnityEngine.Random.Range(-this.width / 2, this.width / 2);
                    }
                    AddChild(drop);
                    sprites.Add(drop);
                }
                else
                {
                    counter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                }
                // Drops to remove are collected first, because changing sprites inside the foreach
                // would invalidate the enumerator.
                List<FSprite> remove = null;
                foreach (FSprite p_fSprite in sprites)
                {
                    p_fSprite.y -= movespeed * SettingsManager.modspeed * Time.deltaTime;
                    p_fSprite.x += xscroll * SettingsManager.modspeed * Time.deltaTime;
                    if (rainx)
                    {
                        if (p_fSprite.x < -(height / 2) || p_fSprite.x > +height / 2 + p_fSprite.width)
                        {
                            if (remove == null)
                            {
                                remove = new List<FSprite>();
                            }
                            remove.Add(p_fSprite);
                        }
                    }
                    else
                    {
                        if (p_fSprite.y < -height / 2 || p_fSprite.y > +height / 2 + p_fSprite.height)
                        {
                            if (remove == null)
                            {
                                remove = new List<FSprite>();
                            }
                            remove.Add(p_fSprite);
                        }
                    }
                }
                if (remove != null)
                {
                    for (int i = 0; i < remove.Count; i++)
                    {
                        remove[i].RemoveFromContainer();
                        sprites.Remove(remove[i]);
                    }
                    remove.Clear();
                }
            }
        }
    }

    public void stickToBottom(TMXMap map)
    {
        // Places the layer's centre a quarter of its height above the map's y.
        y = map.y + height / 4;
    }

    public void moveWithPlayer(Vector2 player, float mapwidth)
    {
        // xp starts where the sprite's left edge meets the screen's left edge. It then shifts left
        // by the player's percentage across the map times one percent of the sprite's overflow.
        // For example, a 2048 sprite on a 1024 screen gives a start of 512; a player halfway
        // across moves it to 0, and a player at the map's end gives -512, with the right edges
        // aligned.
        float xp = -Futile.screen.halfWidth + sprite.width / 2;
        float difference = (sprite.width - Futile.screen.width) / 100;

        float mapper = mapwidth / 100;
        float howFar = player.x / mapper;


        xp -= (howFar * difference);
        // Clamps to the left-aligned position, so a negative player x cannot expose the screen's
        // left side. sprite must already exist, so initilize has to run first.
        if (xp > -Futile.screen.halfWidth + sprite.width / 2)
        {
            xp = -Futile.screen.halfWidth + sprite.width / 2;
        }
        if (x != xp)
        {
            x = xp;
        }
    }

    public void setMovesWithPlayer()
    {
        // Turns scrolling off, so ParallaxManager only pans this layer with the player.
        scrolls = false;
        movespeed = 0;
        movesWithPlayer = true;
    }
}
