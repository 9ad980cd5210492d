/*
 * Shows the command options of the first selected crewman as a row of buttons. Update, called each
 * frame, reloads the row when the selected crewman, the option count or the first option object
 * changes. It then updates each loaded option and its hover info, and unloads the row when nothing
 * is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UI_Planets_Commands : UIBox
{
    int boarder = 8;
    List<SELoption> loadedOptions;
    public Crewmen currentCrewman;

    public UI_Planets_Commands()
    {
        // Width is 280, or half the screen width when that is larger.
        float width = 40 * 7;

        if (Futile.screen.halfWidth > 40 * 7)
        {
            width = Futile.screen.halfWidth;
        }

        loadedOptions = new List<SELoption>();
        SetupUIBox(width, 40, false, false, false, false);
    }
    public void Update()
    {
        if (CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 0)
        {
            if (currentCrewman != CrewmenManager.getSelectedCrewmen()[0])
            {
                UnloadCurrent();
                currentCrewman = CrewmenManager.getSelectedCrewmen()[0];
                SEtOptions(currentCrewman.getoptions());

            }else if(currentCrewman.getoptions().Count!= loadedOptions.Count)
            {
                UnloadCurrent();
                currentCrewman = CrewmenManager.getSelectedCrewmen()[0];
                SEtOptions(currentCrewman.getoptions());
            }
            else if(loadedOptions.Count > 0 && loadedOptions.Count == currentCrewman.getoptions().Count)
            {
                // Compares references, so a list with the same count but a different first option
                // still triggers a reload.
                if (currentCrewman.getoptions()[0] != loadedOptions[0])
                {
                    UnloadCurrent();
                    currentCrewman = CrewmenManager.getSelectedCrewmen()[0];
                    SEtOptions(currentCrewman.getoptions());
                }
            }
            


            for (int i = 0; i < loadedOptions.Count; i++)
            {
                loadedOptions[i].Update();
                HoverInfoManager.checkIfHovering(loadedOptions[i].hoverSprite, loadedOptions[i].hoverSprite.hoverPriority);

            }
        }
        else
        {
            if (currentCrewman != null)
            {
                UnloadCurrent();

            }

        }
    }

   /// <summary>
   /// Detaches each loaded option and forgets the crewman, so the next Update with a selection
   /// reloads the row.
   /// </summary>
   public void UnloadCurrent()
    {
        for(int i=0; i<loadedOptions.Count; i++)
        {
            loadedOptions[i].RemoveFromContainer();
        }

        loadedOptions.Clear();
        currentCrewman = null;
    }

    public void SEtOptions(List<SELoption> options)
    {
        if (options != null && options.Count > 0)
        {
            int cols = options.Count;

            // Options run left to right from 7 units inside the left edge with 2-unit gaps; e.g.
            // width 280 and 36-wide options give centres -115, -77, -39.
            float xpos = -width / 2 + 7 + options[0].width / 2;
            for (int i = 0; i < cols; i++)
            {
                // Detaching first lets an option move here from whatever container held it.
                options[i].RemoveFromContainer();
                options[i].x = xpos;
                xpos += options[i].width + 2;
                AddChild(options[i]);
                loadedOptions.Add(options[i]);
            }
        }
    }

}
