/*
 * Carries one help-window event: either a requested step or the don't-show choice, depending on
 * the constructor. The other field keeps its default.
 */
using System;

namespace SelectiveColorAdjust
{
   public class HelpFormEvents : EventArgs
   {
      public readonly int NextStep;
      public readonly bool DontShowHelpForm=false;
      public HelpFormEvents(int requestedNextStep)
      {
         NextStep=requestedNextStep;
      }
      public HelpFormEvents(bool dontShow)
      {
         DontShowHelpForm=dontShow;
      }
   }
}
