/*
 * Typewriter state for one wrapped message. Each update reveals one more character of finalString.
 * linecounts gives the number of characters on each line, and when currentLine reaches maxLines,
 * the first line's characters are added to lettersToOmit and its count is removed, so the text
 * scrolls up. reset refills linecounts from lineCountsOriginal so the message can be replayed from
 * the start.
 */
using System.Collections.Generic;

public class TBtext : FNode {
   public bool finishedAllStrings = false;
   public string finalString = "";
   public string inProgressText = "";
   /// <summary>
   /// Consumed from the front as lines scroll away. lineCountsOriginal keeps the untouched copy
   /// that reset uses.
   /// </summary>
   public List<int> linecounts = new List<int>();
   public List<int> lineCountsOriginal = new List<int>();
   private int lettersToOmit = 0;
   private int visibleLetters = 0;
   private int currentLine = 0;
   private int lineTracker = 0;
   private int maxLines = 5;

   public TBtext(int maximumLines) {
      maxLines = maximumLines;
   }

   public void removeOldDatas() {
      this.finishedAllStrings = true;
      this.lettersToOmit = 0;
      this.linecounts.Clear();
      this.lineTracker = 0;
      this.lettersToOmit = 0;
      this.visibleLetters = 0;
      this.currentLine = 0;
      this.inProgressText = "";
      this.finalString = "";
   }

   public void update() {
      if (!this.finishedAllStrings) {
         this.typeWriterTheText();
      }
   }

   public void reset() {
      this.finishedAllStrings = false;
      this.linecounts.Clear();
      foreach(int number in lineCountsOriginal){
          linecounts.Add(number);
      }
      this.visibleLetters = 0;
      this.lettersToOmit = 0;
      this.currentLine = 0;
      this.lineTracker = 0;
      this.inProgressText = "";
   }

   private void typeWriterTheText() {
      if (!this.finishedAllStrings) {
         this.inProgressText = "";
         ++this.visibleLetters;
         ++this.lineTracker;

         // The visible text is rebuilt every tick from lettersToOmit up to visibleLetters.
         for (int i = this.lettersToOmit; i < this.visibleLetters; ++i) {
            if (i < this.finalString.Length) {
               this.inProgressText += this.finalString[i];
               if (this.currentLine < this.linecounts.Count && this.lineTracker == this.linecounts[this.currentLine]) {
                  this.lineTracker = 0;
                  ++this.currentLine;
               }
            }
         }

         if (this.currentLine == this.maxLines) {
            this.currentLine = this.maxLines - 1;
            this.lettersToOmit += this.linecounts[0];
            this.linecounts.RemoveAt(0);
         }

         // The message is finished when the shown characters plus the skipped ones cover the whole
         // finalString.
         if (this.inProgressText.Length + this.lettersToOmit == this.finalString.Length) {
            this.finishedAllStrings = true;
         }
      }

   }
}
