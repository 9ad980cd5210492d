/*
 * Shows a message as wrapped lines that appear one at a time. SplitMessageIntoLines breaks the
 * text into CRText lines of at most maxLetters characters, and those lines are wrapped in a single
 * CRTextEntry. Each update call advances that entry with currentColor. Whenever the entry's
 * visible window starts at a different line, update detaches the old labels and adds the new ones
 * as children, stacked downward from top. NewMessage and NewMessageList replace everything, while
 * AddMessageToBottom appends to the current entry. entries is either null or holds exactly one
 * element, because AddEntryToEntries clears it before storing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CRTextBox : FContainer {
   /// <summary>
   /// Y position of the first visible line; each later line is placed one line height lower.
   /// </summary>
   public float top;
   /// <summary>
   /// X position given to every visible label.
   /// </summary>
   public float middle;
   /// <summary>
   /// Color handed to the current entry on every update; it starts at DBblack when the box is built
   /// with endInBlack.
   /// </summary>
   public Color currentColor = Color.white;
   public CRTextEntry[] entries;
   /// <summary>
   /// Labels currently added as children. Only the first element is compared to decide whether the
   /// visible window has moved.
   /// </summary>
   private CRText[] toShow;
   private int maxEntries;
   private int maxLInes;
   private FLabelAlignment align;
   private int maxLetters;
   private float fadeSpeed;
   private FContainer prevContainer;
   /// <summary>
   /// Nothing in this class reassigns this, and entries only ever has one slot, so the index stays
   /// 0.
   /// </summary>
   private int currentEntry = 0;
   private bool isBlack;

   /// <summary>
   /// Clamps the inputs. fade is limited to [0, 1], so 1.5 becomes 1.0. Each count is raised to at
   /// least 1, so maximumLines 0 becomes 1.
   /// </summary>
   public CRTextBox(int maxRetainedLines, int maximumLines, int maximumLetters, float fade, FLabelAlignment alignment, bool endInBlack = false) {
      isBlack = endInBlack;
      
      if(isBlack){
         currentColor = HexToColor(DBblack());
      }
      this.fadeSpeed = fade;
      if (this.fadeSpeed > 1.0F) {
         this.fadeSpeed = 1.0F;
      } else if (this.fadeSpeed < 0.0F) {
         this.fadeSpeed = 0.0F;
      }

      this.maxEntries = maxRetainedLines;
      if (this.maxEntries <= 0) {
         this.maxEntries = 1;
      }

      this.maxLInes = maximumLines;
      if (this.maxLInes <= 0) {
         this.maxLInes = 1;
      }

      this.maxLetters = maximumLetters;
      if (this.maxLetters <= 0) {
         this.maxLetters = 1;
      }

      this.align = alignment;
   }

   public void SetMaxletters(int i) {
      maxLetters = i;
   }
   public Color GetCurrentColor(){
      return currentColor;
   }
   public void SetColor(Color color){
      if(currentColor != color){
         currentColor = color;
      }
   }
   /// <summary>
   /// With no entry there is nothing left to type, so a cleared box reports completed.
   /// </summary>
   public bool Completed() {
      if (this.entries == null) {
         return true;
      } else {
         return this.entries[this.currentEntry].Completed();
      }
   }

   /// <summary>
   /// Detaches the shown labels but keeps the toShow array; update replaces it right after calling
   /// this.
   /// </summary>
   public void RemovEntry() {
      if (this.toShow != null) {
         CRText[] shown = this.toShow;
         int count = shown.Length;

         for (int i = 0; i < count; ++i) {
            CRText text = shown[i];
            text.GetLabel().RemoveFromContainer();
         }
      }

   }

   public void ShowEntries() {
      if (this.toShow != null) {
         for (int i = 0; i < this.toShow.Length; i++) {
            // Stacks lines downward from top. With top 40 and line height 10, the y positions are
            // 40, 30 and 20.
            this.toShow[i].GetLabel().y = this.top - this.toShow[i].height * i;
            this.toShow[i].GetLabel().x = this.middle;
            this.AddChild(this.toShow[i].GetLabel());
         }
      }

   }

   /// <summary>
   /// Each entry's Clear detaches its labels. Setting entries to null makes Completed true and
   /// stops update from advancing anything.
   /// </summary>
   public void ClearAllEntries() {
      if (this.entries != null) {
         CRTextEntry[] allEntries = this.entries;
         int count = allEntries.Length;

         for (int i = 0; i < count; ++i) {
            CRTextEntry entry = allEntries[i];
            entry.Clear();
         }
      }

      this.entries = null;
   }

   public void AddMessageToBottom(string str) {
      // The leading "-" marks where each appended message starts.
      str = "-" + str;
      CRText[] newTextEntry = this.SplitMessageIntoLines(str);
      if (newTextEntry != null) {
         CRTextEntry newEntry = new CRTextEntry(this.maxLInes, newTextEntry);
         // If an entry already exists, its line list grows through AddMoreTexts, which drops the
         // oldest lines once maxLines is reached. Otherwise the new entry becomes the only one.
         if (this.entries != null) {
            this.entries[this.currentEntry].AddMoreTexts(newTextEntry);
         } else {
            this.AddEntryToEntries(newEntry);
         }

      }
   }

   public void NewMessage(string str) {
      this.ClearAllEntries();
      CRText[] newTextEntry = this.SplitMessageIntoLines(str);
      if (newTextEntry != null) {
         CRTextEntry newEntry = new CRTextEntry(this.maxLInes, newTextEntry);
         this.AddEntryToEntries(newEntry);
      }

   }

   /// <summary>
   /// The lines of all strings are joined into one entry, so the messages play in sequence. A
   /// string that yields no lines adds nothing.
   /// </summary>
   public void NewMessageList(List<string> strings) {
      
      this.ClearAllEntries();
      CRText[] newTextEntry = null;
      for(int i = 0; i < strings.Count; i++){
         string str = strings[i];
         CRText[] newTexts = this.SplitMessageIntoLines(str);
         newTextEntry = CombineTextEntries(newTextEntry, newTexts);
         
      }
      
      if (newTextEntry != null) {
         CRTextEntry newEntry = new CRTextEntry(this.maxLInes, newTextEntry);
         this.AddEntryToEntries(newEntry);
      }
   }

   private void AddEntryToEntries(CRTextEntry newEntry) {
      // Clearing first guarantees that entries ends up holding exactly one element.
      this.ClearAllEntries();
      if (this.entries == null) {
         this.entries = new CRTextEntry[1];
         this.entries[0] = newEntry;
      }
   }

   /// <summary>
   /// Packs words greedily. newstring accumulates words, each followed by a space, until adding the
   /// next word would exceed maxLetters; the accumulated text then becomes a line. Example with
   /// maxLetters 10 and "aa bbb cccc dd": the lines are "aa bbb " and "cccc dd". An empty string
   /// yields no lines and returns null.
   /// </summary>
   public CRText[] SplitMessageIntoLines(string str) {
      CRText[] newText = null;
      var str2Split = str.Split(' ');
      string newstring = "";
      for(int i = 0; i < str2Split.Length; i++){
         string currentOne = newstring + str2Split[i];
         // Skips the empty pieces that Split produces for repeated spaces, as long as nothing has
         // been accumulated yet.
         if(currentOne != "" && currentOne != " " ){
            // A line is written when the next word overflows the limit or when the last word is
            // reached.
            if(currentOne.Length > maxLetters || i == str2Split.Length - 1){
               CRText Textforthis = null;
               // If the last word still fits, the whole accumulation including it forms the final
               // line. Otherwise the accumulation before it is written.
               if(i == str2Split.Length - 1 && currentOne.Length <= maxLetters){
                  Textforthis = new CRText(currentOne, this.align, this.fadeSpeed, isBlack);
               } else {
                  Textforthis = new CRText(newstring, this.align, this.fadeSpeed, isBlack);
               }
               
               newstring = str2Split[i] + " ";
              
               if(newstring != "" && newstring != " "){
                  newText = this.AddEntryToTexts(newText, Textforthis);
                  // If the last word overflowed, it also gets its own line, so no word is lost.
                  if(i == str2Split.Length -1 && currentOne.Length > maxLetters 
                  && currentOne != "" && currentOne != " " && newstring != "" && newstring != " "){
                     CRText Textlastword = new CRText(newstring, this.align, this.fadeSpeed, isBlack);
                     newText = this.AddEntryToTexts(newText, Textlastword);
                  }
               }
            } else {
               newstring = currentOne + " ";
            }
         }
      }
      return newText;
   }
   /// <summary>
   /// Builds a new array one longer on every append, copying the old contents.
   /// </summary>
   private CRText[] AddEntryToTexts(CRText[] oldTExts, CRText newText) {
      
      if(oldTExts == null){
         oldTExts = new CRText[1];
         oldTExts[0] = newText;
         return oldTExts;
      }
      CRText[] newTexts = new CRText[oldTExts.Length + 1];
      for(int i = 0; i < oldTExts.Length; i++){
         newTexts[i] = oldTExts[i];
      }
      newTexts[newTexts.Length -1] = newText;

      return newTexts;
   }
   /// <summary>
   /// If either side is null, the other array is returned as is. Otherwise a new array holds the
   /// old lines followed by the new ones.
   /// </summary>
   private CRText[] CombineTextEntries(CRText[] oldTExts, CRText[] newText){
      if(newText == null){
         return oldTExts;
      }
      if(oldTExts == null){
         oldTExts = newText;
         return oldTExts;
      }
      CRText[] newTexts = new CRText[oldTExts.Length + newText.Length];
      for(int i = 0; i < oldTExts.Length; i++){
         newTexts[i] = oldTExts[i];
      }
      int index = oldTExts.Length;
      for(int i = 0; i < newText.Length; i++){
         newTexts[index] = newText[i];
         index++;
      }
      return newTexts;
   }
   public void update() {
      // Advancing is needed while the entry is still typing, when a later entry is waiting, or
      // while the first shown line is not yet Complete.
      bool doUpdate = false;
      if (this.entries != null) {
         if (!this.entries[this.currentEntry].Completed()) {
            doUpdate = true;
         }

         if (this.currentEntry != this.entries.Length - 1 && this.entries[this.currentEntry].Completed()) {
            doUpdate = true;
         }
      }

      if (this.toShow != null && this.toShow.Length != 0 && !this.toShow[0].Complete()) {
         doUpdate = true;
      }

      if (doUpdate) {
         // Returns early if any of up to four ancestor containers is invisible, so a hidden box
         // does not advance. The checks stop at the first null ancestor.
         if (this.prevContainer == null) {
            if (this.container != null && this.entries != null && !this.container.isVisible) {
               return;
            }

            if (this.container != null && this.container.container != null && this.entries != null && !this.container.container.isVisible) {
               return;
            }

            if (this.container != null && this.container.container != null && this.container.container.container != null && this.entries != null && !this.container.container.container.isVisible) {
               return;
            }

            if (this.container != null && this.container.container != null && this.container.container.container != null && this.container.container.container.container != null && this.entries != null && !this.container.container.container.container.isVisible) {
               return;
            }
         }

         if (this.entries != null && this.entries.Length != 0 && this.currentEntry < this.entries.Length && this.entries[this.currentEntry] != null) {
            this.entries[this.currentEntry].Update(currentColor);
         }

         // Labels are rebuilt only on the first fill or when the visible window starts at a
         // different line than the one shown.
         if (this.entries != null && (this.toShow == null || this.entries[this.currentEntry].GetCurrentVisibleEntries()[0] != this.toShow[0])) {
            this.RemovEntry();
            this.toShow = this.entries[this.currentEntry].GetCurrentVisibleEntries();
            this.ShowEntries();
         }
      }

   }
}
