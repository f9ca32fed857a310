/*
 * Holds one device database record with model, manufacturer, battery, display, CPU, RAM and
 * storage fields, all set through the constructor and exposed as public properties.
 */
using System;

namespace AIDA64
{
    internal class DevDBInfo
    {
      /// <summary>
      /// The parameters share the property names, so each assignment needs this. to reach the
      /// property. CPUInfo reads CPUTyp to decode the SoC model, process and core, and copies
      /// CPUClk and CPUClk2.
      /// </summary>
      public DevDBInfo(String Model, Int32 Manuf, Int32 BatTech, Int32 BatCap, Int32 DevTyp, Int32 LCDTyp, Int32 ResX, Int32 ResY, Single LCDDiag, Int32 CPUTyp, Int32 CPUClk, Int32 CPUClk2, Int32 RAMSize, Int32 RAMTyp, Int32 IntStor)
      {
        this.Model = Model;
        this.Manuf = Manuf;
        this.BatTech = BatTech;
        this.BatCap = BatCap;
        this.DevTyp = DevTyp;
        this.LCDTyp = LCDTyp;
        this.ResX = ResX;
        this.ResY = ResY;
        this.LCDDiag = LCDDiag;
        this.CPUTyp = CPUTyp;
        this.CPUClk = CPUClk;
        this.CPUClk2 = CPUClk2;
        this.RAMSize = RAMSize;
        this.RAMTyp = RAMTyp;
        this.IntStor = IntStor;
      }

      public String Model {get; set;}
      public Int32 Manuf {get; set;}
      public Int32 BatTech {get; set;}
      public Int32 BatCap {get; set;}
      public Int32 DevTyp {get; set;}
      public Int32 LCDTyp {get; set;}
      public Int32 ResX {get; set;}
      public Int32 ResY {get; set;}
      public Single LCDDiag {get; set;}
      public Int32 CPUTyp {get; set;}
      public Int32 CPUClk {get; set;}
      public Int32 CPUClk2 {get; set;}
      public Int32 RAMSize {get; set;}
      public Int32 RAMTyp {get; set;}
      public Int32 IntStor {get; set;}
    }
}
