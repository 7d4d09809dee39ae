/*
 * Attaches a glasses or beard prop to a doll's head and places it there.
 * CheckIfDollShouldWearAccessory receives the object under the accessory and whether the accessory
 * is over that head. When the head accepts it, the accessory's Rigidbody2D is frozen, it takes the
 * doll's sorting layer, it becomes a child of the head, and PositionAccessory places it. Placement
 * reads the head's species, its sleeping state and the bed direction cached in accessoryDirection,
 * so those must be set before positioning. The head's wearing flag and its glassesOnHead or
 * beardOnHead reference record which accessory it holds, which lets the head refuse a second one.
 */
using UnityEngine;

public class Prop_Accessory : MonoBehaviour
{
    public enum kindOfAccessory { glasses, beard };
    /// <summary>
    /// Picks which offset pair PositionAccessory uses and which slot on the head the accessory
    /// claims.
    /// </summary>
    public kindOfAccessory thisAccessoryType;
    [Header("Kitty Offsets")]
    public Vector2 glassesOffset;
    public Vector2 beardOffset;
    /// <summary>
    /// Offsets used for the BunnyAdult and BunnyChild species; BunnyChild beards use only the x
    /// component.
    /// </summary>
    [Header("Bunny Offsets")]
    public Vector2 glassesOffsetBunny;
    public Vector2 beardOffsetBunny;

    [Space(15)]
    //Used to check whether dollRotation values must be inverted
    public bool isRotated;
    /// <summary>
    /// Copied from the head's directionDollIsSleeping on each check with a Doll_Face; chooses left
    /// or right handling when the doll sleeps.
    /// </summary>
    public ENV_Bed.bedDirection accessoryDirection;
    //Used to check state of the Doll
    public Doll_Face thisDollsHead;

    #region Accessory Functions: CheckIfDollShouldWearAccessory()
    // Checks if Doll_Face[thisHead] is being collided with, and that [thisHead] script in state for accessory to be put on, doesn't already have
    public void CheckIfDollShouldWearAccessory(GameObject gameObjectOnHead, bool overDollsHead)
    {
        // Anything without a Doll_Face is ignored, and the parent and cached head stay unchanged.
        if (gameObjectOnHead.GetComponent<Doll_Face>())
        {
            thisDollsHead = gameObjectOnHead.GetComponent<Doll_Face>();
            // Head and direction are cached before the overDollsHead test, so they are refreshed
            // even when the accessory is moving away from the head.
            accessoryDirection = thisDollsHead.directionDollIsSleeping;

            if (overDollsHead)
            {
                // The != test sends an accessory that is already this head's glasses past this
                // branch, on to the re-placement branch further down.
                if (thisAccessoryType == kindOfAccessory.glasses && thisDollsHead.glassesOnHead != gameObject)
                {
                    // A head already wearing other glasses refuses these: the method returns and
                    // the accessory keeps its physics.
                    if (!thisDollsHead.isWearingGlasses)
                    {
                        // Setting it kinematic with zero velocity stops gravity and momentum from
                        // carrying the accessory off the head once it is parented.
                        GetComponent<Rigidbody2D>().isKinematic = true;
                        GetComponent<Rigidbody2D>().velocity = Vector2.zero;

                        // The sorting group is optional; when present, it takes the doll's layer
                        // so the accessory is drawn with the doll.
                        if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>())
                        {
                            gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
                        }

                        // Parenting must come before PositionAccessory, which reads
                        // transform.parent.position; it also keeps the accessory moving with the
                        // head.
                        transform.parent = gameObjectOnHead.transform;
                        PositionAccessory();

                        // Marking the head as occupied is what makes the isWearingGlasses check
                        // refuse any other pair.
                        thisDollsHead.isWearingGlasses = true;
                        thisDollsHead.glassesOnHead = gameObject;

                        GetComponent<Prop_Controller>().isChildedToDoll = true;

                    }
                    else
                        return;
                }
                else if (thisAccessoryType == kindOfAccessory.beard && thisDollsHead.beardOnHead != gameObject)
                {
                    // Same steps as the glasses branch, using the beard flag and the beard slot.
                    if (!thisDollsHead.isWearingBeard)
                    {
                        GetComponent<Rigidbody2D>().isKinematic = true;
                        GetComponent<Rigidbody2D>().velocity = Vector2.zero;

                        if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>())
                        {
                            gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
                        }

                        transform.parent = gameObjectOnHead.transform;
                        PositionAccessory();

                        thisDollsHead.isWearingBeard = true;
                        thisDollsHead.beardOnHead = gameObject;

                        GetComponent<Prop_Controller>().isChildedToDoll = true;
                    }
                    else
                        return;
                }
                else if (thisDollsHead.glassesOnHead == gameObject)
                {       
                    // An accessory already recorded in this head's glasses slot is re-parented and
                    // re-placed without the occupied check, since the slot already holds this
                    // object.
                    if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>())
                    {
                        gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
                    }

                    transform.parent = gameObjectOnHead.transform;
                    PositionAccessory();
                    
                    thisDollsHead.isWearingGlasses = true;
                    thisDollsHead.glassesOnHead = gameObject;
                    GetComponent<Prop_Controller>().isChildedToDoll = true;

                    //Disable RB that was just over Glasses
                    GetComponent<Rigidbody2D>().isKinematic = true;
                    // Physics is frozen last in this branch; as in the first branches, this stops
                    // the accessory from being carried off the head.
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                }
                else if (thisDollsHead.beardOnHead == gameObject)
                {
                    // Beard counterpart of the glasses re-placement branch above.
                    if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>())
                    {
                        gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
                    }

                    transform.parent = gameObjectOnHead.transform;
                    PositionAccessory();
                    
                    thisDollsHead.isWearingBeard = true;
                    thisDollsHead.beardOnHead = gameObject;
                    GetComponent<Prop_Controller>().isChildedToDoll = true;

                    //Disable RB that was just over Beard
                    GetComponent<Rigidbody2D>().isKinematic = true;
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                }
            }
            else if (!overDollsHead)
            {
                // Leaving the head detaches the accessory from its parent and clears the cached
                // head; the head's wearing flag and slot reference are not changed here.
                transform.parent = null;
                thisDollsHead = null;
            }
        }      
    }
    #endregion

    /// <summary>
    /// Places the accessory relative to its parent using the offset pair for the doll's species,
    /// then sets the scale and, for a sleeping doll, rotates it. Requires transform.parent and
    /// thisDollsHead to be set. Each placement sits 2 units lower on z than the head. A species
    /// that matches no branch leaves the position unchanged at scale 1.
    /// </summary>
    public void PositionAccessory()
    {
        //Re = Reset.scale, this is due to scale changes when contained inside a glass
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        //Determine Accessory position relative to transform.parent.position
        if (thisAccessoryType == kindOfAccessory.glasses)
        {
            if (thisDollsHead.dollSpecies == Doll_Controller.species.adult) // Normal Size Doll
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    // For an awake doll the offset is added as is: a head at (3, 1) with
                    // glassesOffset (0.2, 0.5) gives (3.2, 1.5).
                    transform.position = new Vector3(transform.parent.position.x + glassesOffset.x, transform.parent.position.y + glassesOffset.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    // A sleeping doll whose direction is neither left nor right keeps its current
                    // position.
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        // Sleeping left turns the offset a quarter turn counter-clockwise, so (x,
                        // y) becomes (-y, x): (0.2, 0.5) gives the head position plus (-0.5, 0.2).
                        transform.position = new Vector3(transform.parent.position.x - glassesOffset.y, transform.parent.position.y + glassesOffset.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        // Sleeping right turns the offset clockwise, so (x, y) becomes (y, -x):
                        // (0.2, 0.5) gives the head position plus (0.5, -0.2).
                        transform.position = new Vector3(transform.parent.position.x + glassesOffset.y, transform.parent.position.y - glassesOffset.x, transform.parent.position.z - 2f);
                    }
                }
                // The adult species keep full scale, while kitten and BunnyChild get 0.8.
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.kitten) // Small Doll
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    transform.position = new Vector3(transform.parent.position.x + glassesOffset.x, transform.parent.position.y + glassesOffset.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x - glassesOffset.y, transform.parent.position.y + glassesOffset.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x + glassesOffset.y, transform.parent.position.y - glassesOffset.x, transform.parent.position.z - 2f);
                    }
                }
                // The smaller species shrink the accessory to 0.8 on every axis.
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.BunnyAdult) //Bunny Adult Doll
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    // The bunny species read the bunny offset pair, with the same awake and
                    // sleeping rules as the kitty offsets.
                    transform.position = new Vector3(transform.parent.position.x + glassesOffsetBunny.x, transform.parent.position.y + glassesOffsetBunny.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x - glassesOffsetBunny.y, transform.parent.position.y + glassesOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x + glassesOffsetBunny.y, transform.parent.position.y - glassesOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.BunnyChild) //Bunny Child Doll
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    transform.position = new Vector3(transform.parent.position.x + glassesOffsetBunny.x, transform.parent.position.y + glassesOffsetBunny.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x - glassesOffsetBunny.y, transform.parent.position.y + glassesOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x + glassesOffsetBunny.y, transform.parent.position.y - glassesOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }
        else if (thisAccessoryType == kindOfAccessory.beard)
        {
            if (thisDollsHead.dollSpecies == Doll_Controller.species.adult)
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    transform.position = new Vector3(transform.parent.position.x + beardOffset.x, transform.parent.position.y + beardOffset.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x - beardOffset.y, transform.parent.position.y + beardOffset.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x + beardOffset.y, transform.parent.position.y - beardOffset.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.kitten)
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    // Kitten beards apply only beardOffset.x and sit at the head's height when the
                    // doll is awake; when it sleeps, that x is applied along y instead, upward for
                    // left and downward for right.
                    transform.position = new Vector3(transform.parent.position.x + beardOffset.x, transform.parent.position.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y + beardOffset.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y - beardOffset.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.BunnyAdult) //Bunny Adult Doll
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    transform.position = new Vector3(transform.parent.position.x + beardOffsetBunny.x, transform.parent.position.y + beardOffsetBunny.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x - beardOffsetBunny.y, transform.parent.position.y + beardOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x + beardOffsetBunny.y, transform.parent.position.y - beardOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (thisDollsHead.dollSpecies == Doll_Controller.species.BunnyChild)
            {
                if (!thisDollsHead.dollIsSleeping)
                {
                    // BunnyChild beards follow the same x-only rule, using beardOffsetBunny.
                    transform.position = new Vector3(transform.parent.position.x + beardOffsetBunny.x, transform.parent.position.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping)
                {
                    if (accessoryDirection == ENV_Bed.bedDirection.left)
                    {
                        transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y + beardOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                    else if (accessoryDirection == ENV_Bed.bedDirection.right)
                    {
                        transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y - beardOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }
        else
        {
            // Reached only when the accessory type is neither glasses nor beard; no position is
            // set in that case.
            Debug.Log("Error inside Prop_Accessory > PositionAccessory()");
        }

        //Rotate Accessory on Z axis by 90 degrees, if thisDollsHead.dollIsSleeping == true
        if (thisDollsHead.dollIsSleeping)
        {
            // Transform.Rotate adds to the current rotation, so each call while the doll sleeps
            // turns the accessory by another 90 degrees.
            if (accessoryDirection == ENV_Bed.bedDirection.left)
            {
                // Left turns +90 degrees about z, matching the counter-clockwise offset turn
                // above.
                transform.Rotate(new Vector3(0f, 0f, 90f));
            }
            else if (accessoryDirection == ENV_Bed.bedDirection.right)
            {
                // Right turns -90 degrees, matching the clockwise offset turn.
                transform.Rotate(new Vector3(0f, 0f, -90f));
            }
            // Set whenever the doll sleeps, even when the direction matched neither case.
            isRotated = true;
        }
        
    }
}
