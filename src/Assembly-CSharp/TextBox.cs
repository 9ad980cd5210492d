/*
 * A typewriter text box that keeps up to maxTexts messages. newMessage and newMessageList wrap the
 * text into a TBtext, append it and evict the oldest when over the limit. When more than one text
 * is held, they reset the previously current text and make the new one current. update reveals one
 * step every slowthefont calls and copies inProgressText into the label. The arrows, created only
 * when more than one text is retained, page backward and forward through the held messages on a
 * left mouse release.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextBox : FNode {
   public FLabelColorized label;
   public float top;
   public CRobject upArrow;
   public CRobject downArrow;
   private List<TBtext> texts = new List<TBtext>();
   private int currentTextIndex = 0;
   /// <summary>
   /// Calls remaining until the next typing step; it is reset to slowthefontorig after each step.
   /// </summary>
   private int slowthefont = 3;
   private int slowthefontorig = 3;
   private int maxLetters = 38;
   private int maxLines = 5;
   private int maxTexts = 5;

   public TextBox(int maximumLines, int maximumLetters, int maxREtainedTexts, int typeDelay, FLabelAlignment alignment, float topPoint) {
      this.label = new FLabelColorized("emulogic", "");
      this.label.alignment = alignment;
      this.slowthefont = typeDelay;
      this.slowthefontorig = typeDelay;
      this.maxTexts = maxREtainedTexts;
      this.maxLines = maximumLines;
      this.maxLetters = maximumLetters;
      this.top = topPoint;
      if (maxREtainedTexts > 1) {
         this.upArrow = new CRobject();
         this.downArrow = new CRobject();
         this.upArrow.setSprite("upSM");
         this.downArrow.setSprite("downSM");
      }

   }
   public void setMaxletters(int i){
      maxLetters = i;
   }
   public void newMessage(string datas) {
      // While the label is attached, it is re-added invisibly holding the full text, then emptied
      // and given its old alpha back.
      if (this.label.container != null) {
         float oldAlph = this.label.alpha;
         FContainer containerOld = this.label.container;
         this.label.alpha = 0;
         this.label.RemoveFromContainer();
         this.label.richText = datas;
         
         containerOld.AddChild(this.label);
          this.label.richText = "";
         this.label.alpha = oldAlph;
      }
      this.label.richText = "";

      TBtext newText = new TBtext(this.maxLines);
      this.textWrap(datas, newText);
      this.texts.Add(newText);
      // Evicts the oldest text to keep at most maxTexts.
      if (this.texts.Count > this.maxTexts) {
         this.texts.RemoveAt(0);
      }

      // With a single text the index is already 0, so no switch is needed.
      if (this.texts.Count > 1) {
         this.texts[this.currentTextIndex].reset();
         this.currentTextIndex = this.texts.IndexOf(newText);
      }

   }
   public void newMessageList(List<string> datas) {
      if (this.label.container != null) {
         // Filler length is maxLines × maxLetters; with the defaults that is 5 × 38 = 190 letters.
         int mostletters = this.maxLines * this.maxLetters;
         string mostLettersString = "";
         for (int i = 0; i < mostletters; ++i) {
            mostLettersString += "a";
         }
         float oldAlph = this.label.alpha;
         
         FContainer containerOld = this.label.container;
         this.label.alpha = 0;
         this.label.RemoveFromContainer();
         this.label.richText = mostLettersString;
        
         containerOld.AddChild(this.label);
         this.label.richText = "";
         this.label.alpha = oldAlph;
      }

      TBtext newText = new TBtext(this.maxLines);

      this.label.richText = "";
      for (int j = 0; j < datas.Count; ++j) {
         string str = datas[j];
         this.textWrap(str, newText);
         // Messages are separated by a newline, and there is none after the last one.
         if (j < datas.Count - 1) {
            newText.finalString += "\n";
         }
      }

      this.texts.Add(newText);
      if (this.texts.Count > this.maxTexts) {
         this.texts.RemoveAt(0);
      }

      if (this.texts.Count > 1) {
         this.texts[this.currentTextIndex].reset();
         this.currentTextIndex = this.texts.IndexOf(newText);
      }
   }

   /// <summary>
   /// Reports complete when no texts are held.
   /// </summary>
   public bool currentTextComplete() {
      return this.texts != null && this.texts.Count > 0 && !this.texts[this.currentTextIndex].finishedAllStrings ? false : true;
   }

   /// <summary>
   /// Clamps the index to [0, Count - 1]. The text being left is reset, so coming back to it
   /// replays it.
   /// </summary>
   public void swapTextsToNewIndex(int i) {
      int oldIndex = this.currentTextIndex;
      this.currentTextIndex = i;
      if (this.currentTextIndex > this.texts.Count - 1) {
         this.currentTextIndex = this.texts.Count - 1;
      } else if (this.currentTextIndex <= 0) {
         this.currentTextIndex = 0;
      }

      if (this.currentTextIndex != oldIndex) {
         this.texts[oldIndex].reset();
      }

   }

   public void update() {
   
      if (this.texts.Count > 0) {
         if (this.upArrow != null && this.downArrow != null && this.upArrow.container != null && this.downArrow.container != null &&
         Input.GetMouseButtonUp(0)){
            Vector2 local = this.upArrow.container.GetLocalMousePosition();
            
            // The mouse position is measured in the arrows' parent space. registerLeftUsed marks
            // the click as consumed.
            if (this.upArrow.boundingBox().Contains(local)) {
               this.swapTextsToNewIndex(this.currentTextIndex - 1);
               MouseManager.registerLeftUsed();
            } else if (this.downArrow.boundingBox().Contains(local)) {
               this.swapTextsToNewIndex(this.currentTextIndex + 1);
               MouseManager.registerLeftUsed();
            }
         }

         if (this.currentTextIndex >= this.texts.Count) {
            this.currentTextIndex = this.texts.Count - 1;
         }


         if (!this.texts[this.currentTextIndex].finishedAllStrings) {
            --this.slowthefont;
            // With typeDelay 3, the text advances once every 3 update calls.
            if (this.slowthefont <= 0) {
               this.slowthefont = this.slowthefontorig;
               this.texts[this.currentTextIndex].update();
               
               if (this.label.richText != this.texts[this.currentTextIndex].inProgressText) {
                  this.label.richText = this.texts[this.currentTextIndex].inProgressText;

                  // The label is offset below top by a quarter of its text height.
                  this.label.y = this.top - this.label.textRect.height / 4f;
               }
            }
         }
      }

   }

   public bool typing() {
      return this.texts.Count > 0 && !this.texts[this.currentTextIndex].finishedAllStrings ? true : false;
   }

   /// <summary>
   /// Greedy wrap that counts each word with its trailing space. The limit is maxLetters + 1 so the
   /// trailing space does not force a break. Example with maxLetters 10 and "hello world again":
   /// the count goes 6 then 12, "again" breaks the line, 13 is recorded (the added 1 is for the
   /// newline), and the count restarts at 6. The final line's count is never recorded.
   /// </summary>
   private void textWrap(string str, TBtext t) {
      string wrapped = "";
      string[] bits = str.Split(' ');
      int numberOfLettersInOneLine = 0;

      foreach(string word in bits){
         if((word.Length + numberOfLettersInOneLine) <= maxLetters + 1){

            string wordPlusSpace = word + " ";
            numberOfLettersInOneLine += wordPlusSpace.Length;
            wrapped += wordPlusSpace;
         } else {
            numberOfLettersInOneLine ++;
            wrapped += "\n";
            t.linecounts.Add(numberOfLettersInOneLine);
            t.lineCountsOriginal.Add(numberOfLettersInOneLine);
            string wordPlusSpace = word + " ";
            numberOfLettersInOneLine = wordPlusSpace.Length;
            wrapped += wordPlusSpace;
         }
      }
      t.finalString += wrapped;
   }
}
