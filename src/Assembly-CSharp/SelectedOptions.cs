/*
 * Holds a row of option icons shown beneath an owner object. addOption ignores an option whose
 * hoverInfo matches one already held. displayOption reparents this container under the owner and
 * lays the icons out 16 units apart. active is true only while there is at least one option and
 * the first option is attached to a container.
 */
using System.Collections.Generic;

public class SelectedOptions : FContainer {
   private List<SELoption> Options;

   public SelectedOptions() {
      isVisible = false;
      Options = new List<SELoption>();
   }

   public List<SELoption> getAllOptions() {
      return Options;
   }

   public void addOption(SELoption option) {
      foreach(SELoption thisone in Options){
         // Duplicates are detected with == on hoverInfo, not by comparing the option objects.
         if(thisone.hoverSprite.hoverInfo == option.hoverSprite.hoverInfo){
            return;
         }
      }
      Options.Add(option);
   }

   public void clearOptions() {
      foreach(SELoption thisone in Options){
         thisone.RemoveFromContainer();
      }
      Options.Clear();
      isVisible = false;
   }

   public void hide() {
      RemoveAllChildren();
      isVisible = false;
   }

   public void displayOption(CRobject optionsOwner) {
      if (Options.Count > 0) {
         RemoveFromContainer();
         y = -(optionsOwner.height / 2 ) - 16;
         optionsOwner.AddChild(this);
         sortZ = 5;
         // Integer arithmetic is used here. For 3 options the start is -(48/4) = -12, which places
         // the icons at x -12, 4 and 20.
         float posX = -((Options.Count * 16)/ 4);
         foreach (SELoption option in Options) {
            option.x = posX;
            posX += 16;
            AddChild(option);
         }

      }
   }

   public bool active() {
      return Options.Count > 0 && Options[0].container != null ? true : false;
   }
}
