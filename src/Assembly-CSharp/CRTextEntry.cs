/*
 * Holds the ordered lines of one message and reveals them one at a time. Update drives the current
 * line's CRText until it reports Complete, then waits out a cooldown before moving on, and sets
 * complete after the last line. GetCurrentVisibleEntries returns a window of at most maxLines
 * lines that follows currentLIne. AddMoreTexts trims to the newest maxLines lines, appends the new
 * ones and clears complete so typing resumes.
 */
using UnityEngine;

public class CRTextEntry : FNode {
    private CRText[] texts;
    private bool complete;
    private int currentLIne;
    private int maxLines = 4;
    /// <summary>
    /// Pause between lines. It drains at 0.1 × modspeed per second, so with modspeed 1 the pause is
    /// 10 seconds.
    /// </summary>
    private float cooldown = 1f;
    private float cooldownOG = 1f;

    /// <summary>
    /// Every incoming line is Reset so it types from the start. A null array makes the entry
    /// complete at once.
    /// </summary>
    public CRTextEntry(int maximumLines, CRText[] newTexts) {
        maxLines = maximumLines;
        if (newTexts == null) {
            complete = true;
        } else {
            for (int i = 0; i < newTexts.Length; i++) {
                newTexts[i].Reset();
            }

            texts = newTexts;
        }
    }

    public void AddMoreTexts(CRText[] newTexts) {
        if (texts == null) {
            texts = new CRText[0];
        }
        // When the entry is full, only the last maxLines lines are kept. With maxLines 4 and 6
        // lines, texts[2..5] survive. currentLIne moves back by the number of added lines, clamped
        // at 0.
        if (texts.Length >= maxLines) {
            CRText[] newTexts2 = new CRText[this.maxLines];
            int num = texts.Length - 1;

            for (int i = this.maxLines - 1; i >= 0; --i) {
                newTexts2[i] = texts[num];
                --num;
            }

            texts = newTexts2;
            currentLIne -= newTexts.Length;
            if (currentLIne < 0) {
                currentLIne = 0;
            }
        }
        CRText[] newTexts3 = new CRText[newTexts.Length + texts.Length];

        int index = 0;
        // The new array is filled with the old lines first and then the new ones; if there are no
        // old lines it starts directly with the new ones.
        bool goTonewTExts = texts.Length == 0;
        for (int i = 0; i < newTexts3.Length; i++) {
            if (!goTonewTExts) {
                newTexts3[i] = texts[index];
            } else {
                newTexts3[i] = newTexts[index];
            }

            ++index;
            if (!goTonewTExts && index >= texts.Length) {
                index = 0;
                goTonewTExts = true;
            }
        }

        texts = newTexts3;
        // Scanning from the end, currentLIne is moved back to the last unfinished line that lies
        // before it.
        for (int i = texts.Length - 1; i >= 0; --i) {
            if (!texts[i].Complete() && i < currentLIne) {
                currentLIne = i;
                break;
            }
        }

        complete = false;
    }

    public void Reset() {
        if (texts != null) {
            for (int i = 0; i < texts.Length; i++) {
                texts[i].Reset();
            }
        }

        currentLIne = 0;
        cooldown = cooldownOG;
        complete = false;
    }

    public bool Completed() {
        return complete;
    }

    public void Clear() {
        if (texts != null) {
            for (int i = 0; i < texts.Length; i++) {
                texts[i].GetLabel().RemoveFromContainer();
            }

            texts = null;
        }
    }

    public void Update(Color color) {
        if (!complete && texts != null) {

            if (currentLIne < texts.Length && texts[currentLIne].Complete()) {
                cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                if (cooldown <= 0) {
                    cooldown = cooldownOG;
                    // After the last line, currentLIne goes one past the end.
                    // GetCurrentVisibleEntries clamps this value.
                    if (currentLIne >= texts.Length - 1) {
                        complete = true;
                        currentLIne++;
                    } else {
                        currentLIne++;
                    }
                }
                
            } else if(currentLIne < texts.Length){
                // The color is applied on every frame while the line is still typing.
                texts[currentLIne].Update();
                texts[currentLIne].SEtColor(color);
            } else {
                complete = true;
            }
        }
    }

    /// <summary>
    /// Example with maxLines 4, 6 lines and currentLIne 4: currentline is 5, so the difference is 1
    /// and texts[1..4] are returned. With only 2 lines, both are returned.
    /// </summary>
    public CRText[] GetCurrentVisibleEntries() {
        CRText[] triciesToRight = null;
        if (texts == null) {
            return null;
        } else {
            int from = 0;
            int to = maxLines;
            if (texts.Length < maxLines) {
                to = texts.Length;
            }

            int currentline = currentLIne + 1;
            if(currentline > texts.Length)
            {
                currentline = texts.Length;
            }
            if(currentline >= maxLines){
                int difference = currentline - maxLines;
                from += difference;
                to = maxLines + difference;
                if (to  > texts.Length){
                    to = texts.Length;
                }
            }
            triciesToRight = new CRText[Mathf.Abs(to - from)];
            int index = 0;

            for (int i = from; i < to; i++) {
                // Null lines are skipped, which leaves the unused slots at the end of the result
                // null.
                if(index < triciesToRight.Length && texts[i] !=  null ){
                    triciesToRight[index] = texts[i];
                    index++;
                }
            }

            return triciesToRight;
        }
    }
    
}
