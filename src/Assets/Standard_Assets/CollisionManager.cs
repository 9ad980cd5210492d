/*
 * Pushes a moving object's box, centred on startPosition, out of another object's bounding box
 * along the axis of smaller overlap. If the box at startPosition does not overlap, points toward
 * lastPosition are sampled so a fast move through the other object is still caught.
 */
using UnityEngine;

public class CollisionManager 
{
    /// <summary>
    /// Boxes are centred on positions; a null object returns startPosition unchanged.
    /// </summary>
    public static Vector2 GetVectorForCollision(CRobject myObject, CRobject otherObject, Vector2 startPosition, Vector2 lastPosition)
    {
        float distanceAmounttoCheck = Vector2.Distance(startPosition, lastPosition);
        if (myObject == null || otherObject == null)
            return startPosition;

       

        Rect myRect = new Rect(startPosition.x - (myObject.width / 2), startPosition.y - (myObject.height / 2), myObject.width, myObject.height);
        Vector2 toGetTo = startPosition;

       
        bool needToBlock = false;
        if (myRect.CheckIntersect(otherObject.boundingBox()) == true)
        {
            needToBlock = true;
        }
        else if(lastPosition!= Vector2.zero)
        {
           // startPosition is reassigned each step, so each sample is taken from the previous
           // sample, at t = 0.1 to 0.9.
           for(int i=1; i <10; i++)
            {
                startPosition = myObject.IntermediatePoint(startPosition, lastPosition, i * 0.1f);
                Rect intemRect = new Rect(startPosition.x - (myObject.width / 2), startPosition.y - (myObject.height / 2), myObject.width, myObject.height);
                if (intemRect.CheckIntersect(otherObject.boundingBox()) == true)
                {
                    needToBlock = true;
                    break;
                }
                else if(distanceAmounttoCheck > 8)
                {
                    intemRect = new Rect(lastPosition.x - (myObject.width / 2), lastPosition.y - (myObject.height / 2), myObject.width, myObject.height);
                    if (intemRect.CheckIntersect(otherObject.boundingBox()) == true)
                    {
                        startPosition = lastPosition;
                        needToBlock = true;
                        break;
                    }

                }

            }
        }

        if (needToBlock)
        {
            // Distance between the edges on each axis; with widths 10 and 20, x 12 against 0 gives
            // |12 - 5 - 10| = 3, and the push puts x at 0 + 10 + 5 = 15.
            float xPosDiff = Mathf.Abs(Mathf.Abs(startPosition.x - otherObject.x)-myObject.width / 2 - otherObject.width / 2);
            float yPosDiff = Mathf.Abs(Mathf.Abs(startPosition.y - otherObject.y)-myObject.height / 2- otherObject.height / 2);

            // The result keeps the other coordinate of the original startPosition, and equal
            // differences on both axes fall through to an unchanged return.
            if (xPosDiff < yPosDiff)//set x
            {
                if (otherObject.x<startPosition.x && (Mathf.Abs(startPosition.x - otherObject.x) < (myObject.width / 2 + otherObject.width / 2)))//on to the left
                {
                    toGetTo.x = otherObject.x + (otherObject.width / 2) + (myObject.width / 2);
                    return toGetTo;
                }
                else if (otherObject.x > startPosition.x && (Mathf.Abs(startPosition.x - otherObject.x) < (myObject.width / 2 + otherObject.width / 2)))
                {
                    toGetTo.x = otherObject.x - (otherObject.width / 2) - (myObject.width / 2);
                    return toGetTo;
                }
            }
            if (yPosDiff < xPosDiff)//y position changed
            {
                if (otherObject.y < startPosition.y && (Mathf.Abs(startPosition.y - otherObject.y) < (myObject.height / 2 + otherObject.height / 2)))
                {
                    toGetTo.y = otherObject.y + (otherObject.height / 2) + (myObject.height / 2);
                    return toGetTo;
                }
                else if (otherObject.y > startPosition.y && (Mathf.Abs(startPosition.y - otherObject.y) < (myObject.height / 2 + otherObject.height / 2)))
                {
                    // A push toward lower y adds an extra unit of gap.
                    toGetTo.y = otherObject.y - (otherObject.height / 2) - (myObject.height / 2)-1;
                    return toGetTo;
                }
            }
        }

        return toGetTo;
    }
}
