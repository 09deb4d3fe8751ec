/*
 * Experience tables loaded from spreadsheet sheets. The EXP class maps cumulative experience to
 * levels and back. The gainEXP class holds one reward table per sheet, keyed by sheet name, with a
 * general fallback. Rows arrive with their level as text, so each table first calls Init on every
 * row to parse Level and then sorts the rows by ascending Level; the lookups rely on that order.
 * setExpTable and setGainExpTable must be called before any lookup.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using XML;
using System.Xml.Serialization;

[System.Serializable]
public class PS_SimpleStatus____EXP {
    
    public PS_SimpleStatus____EXP_TableRow[] expTable = new PS_SimpleStatus____EXP_TableRow[0];

    public void setExpTable(PS_ExcelDatas____PartMethod _eDataPM)
    {
        // Levels must be parsed before sorting, because every row's Level starts at -1.
        expTable = _eDataPM.get_SheetData<PS_SimpleStatus____EXP_TableRow>("BaseLevelTable");
        this.initExpTable();
        this.SortExpTable();
    }

    void initExpTable()
    {
        foreach ( PS_SimpleStatus____EXP_TableRow es in expTable )
        {
            es.Init();
        }
    }

    /// <summary>
    /// Selection sort by Level: it repeatedly moves the lowest remaining row to the new list. Rows
    /// with equal levels keep their original order, because only a strictly smaller level replaces
    /// the candidate.
    /// </summary>
    void SortExpTable()
    {
        List<PS_SimpleStatus____EXP_TableRow> OldList = new List<PS_SimpleStatus____EXP_TableRow>(expTable);
        List<PS_SimpleStatus____EXP_TableRow> newList = new List<PS_SimpleStatus____EXP_TableRow>();
        while (OldList.Count > 0)
        {
            PS_SimpleStatus____EXP_TableRow SmallLevelRow = OldList[0];
            for (int caseN = 1; caseN < OldList.Count; caseN++)
            {
                PS_SimpleStatus____EXP_TableRow row = OldList[caseN];
                if (SmallLevelRow.Level > row.Level)
                    SmallLevelRow = row;
            }
            newList.Add(SmallLevelRow);
            OldList.Remove(SmallLevelRow);
        }
        this.expTable = newList.ToArray();
    }

    /// <summary>
    /// Returns the level of the last row whose StartExp is not above _exp. Example with rows L1 at
    /// 0, L2 at 100 and L3 at 300: exp 150 stops at L3 and returns L2, while exp of 300 or more
    /// falls through to the last row and returns L3.
    /// </summary>
    public int get_Level(long _exp)
    {
        for (int ii = 0; ii < this.expTable.Length; ii++)
        {
            PS_SimpleStatus____EXP_TableRow row = this.expTable[ii];
            if (row.StartExp > _exp)
            {
                return this.expTable[ii - 1].Level;
            }
        }
        return this.expTable[this.expTable.Length - 1].Level;
    }

    /// <summary>
    /// A level with no row yields long.MaxValue, so past the last row the next-level threshold is
    /// effectively out of reach.
    /// </summary>
    public long get_exp(int _level)
    {
        foreach (PS_SimpleStatus____EXP_TableRow row in expTable)
        {
            if (_level == row.Level)
                return row.StartExp;
        }
        return long.MaxValue;
    }
}

// 레벨별 경험치 테이블
[System.Serializable]
public class PS_SimpleStatus____EXP_TableRow
{
    public string LevelSTR = "-1";
    public long StartExp = -1L;
    public int Level = -1;

    /// <summary>
    /// int.Parse throws when LevelSTR is not an integer string.
    /// </summary>
    public void Init()
    {
        this.Level = int.Parse(this.LevelSTR);
    }
}

// 경험치 획득 테이블
[System.Serializable]
public class PS_SimpleStatus____gainEXP
{
    public PS_SimpleStatus____gainEXP_Table[] gainExpTables = new PS_SimpleStatus____gainEXP_Table[0];
    public PS_SimpleStatus____gainEXP_Table generalGainTable = new PS_SimpleStatus____gainEXP_Table();

    /// <summary>
    /// This is the same sheet name as the level table, so that sheet's reward table serves as the
    /// fallback for characters without a sheet of their own.
    /// </summary>
    public const string generalSheetName = "BaseLevelTable";
    
    public void setGainExpTable(PS_ExcelDatas____PartMethod _eDataPM)
    {
        this.researchAllData(_eDataPM);
        this.get_GeneralTable();
    }

    /// <summary>
    /// Builds one table for each sheet in the workbook tied to the gain row type, and names each
    /// table after its sheet.
    /// </summary>
    void researchAllData(PS_ExcelDatas____PartMethod _eDataPM)
    {
        List<PS_SimpleStatus____gainEXP_Table> tables = new List<PS_SimpleStatus____gainEXP_Table>();
        WorkBook book = _eDataPM.get_WorkBook<PS_SimpleStatus____gainEXP_TableRow>();
        foreach ( Sheet sheet in book.Sheets )
        {
            tables.Add(new PS_SimpleStatus____gainEXP_Table(_eDataPM, sheet.Name));
        }
        gainExpTables = tables.ToArray();
    }

    /// <summary>
    /// Uses the table named after the character, or else the general table. Returns the reward of
    /// the row matching _lv, or the highest-level row's reward when none matches. Example: level 40
    /// against rows up to 30 gets level 30's value.
    /// </summary>
    public long get_GainExp(int _lv, string CharacterName)
    {
        PS_SimpleStatus____gainEXP_Table tb = this.getTable(CharacterName);
        if (tb == null)
            tb = generalGainTable;

        foreach (PS_SimpleStatus____gainEXP_TableRow row in tb.rows)
        {
            if (row.Level == _lv)
                return row.GainEXP;
        }
        return tb.rows[tb.rows.Length - 1].GainEXP;
    }

    public PS_SimpleStatus____gainEXP_Table getTable(string _characterName)
    {
        foreach (PS_SimpleStatus____gainEXP_Table table in gainExpTables)
        {
            if (table.CharacterName == _characterName)
                return table;
        }
        return null;
    }

    /// <summary>
    /// Must follow researchAllData. generalGainTable becomes null if no sheet carries the general
    /// name.
    /// </summary>
    public void get_GeneralTable()
    {
        this.generalGainTable = this.getTable(generalSheetName);
    }
}

[System.Serializable]
public class PS_SimpleStatus____gainEXP_Table
{
    public string CharacterName = string.Empty;
    public PS_SimpleStatus____gainEXP_TableRow[] rows = new PS_SimpleStatus____gainEXP_TableRow[0];

    /// <summary>
    /// Loads the sheet's rows, then parses and sorts them in the same way as the level table.
    /// </summary>
    public PS_SimpleStatus____gainEXP_Table(PS_ExcelDatas____PartMethod _ePM, string _sheetName)
    {
        this.CharacterName = _sheetName;
        this.rows = _ePM.get_SheetData<PS_SimpleStatus____gainEXP_TableRow>(_sheetName);

        this.initGainExpTable();
        this.SortGainExpTable();
    }

    /// <summary>
    /// Table with no rows, used as the initial general table value.
    /// </summary>
    public PS_SimpleStatus____gainEXP_Table()
    {}

    void SortGainExpTable()
    {
        List<PS_SimpleStatus____gainEXP_TableRow> OldList = new List<PS_SimpleStatus____gainEXP_TableRow>(rows);
        List<PS_SimpleStatus____gainEXP_TableRow> newList = new List<PS_SimpleStatus____gainEXP_TableRow>();
        while (OldList.Count > 0)
        {
            PS_SimpleStatus____gainEXP_TableRow SmallLevelRow = OldList[0];
            for (int caseN = 1; caseN < OldList.Count; caseN++)
            {
                PS_SimpleStatus____gainEXP_TableRow row = OldList[caseN];
                if (SmallLevelRow.Level > row.Level)
                    SmallLevelRow = row;
            }
            newList.Add(SmallLevelRow);
            OldList.Remove(SmallLevelRow);
        }
        this.rows = newList.ToArray();
    }

    void initGainExpTable()
    {
        foreach (PS_SimpleStatus____gainEXP_TableRow es in rows)
        {
            es.Init();
        }
    }
}

[System.Serializable]
public class PS_SimpleStatus____gainEXP_TableRow
{
    public string LevelSTR = "-1";
    public long GainEXP = -1L;
    public int Level = -1;

    /// <summary>
    /// int.Parse throws when LevelSTR is not an integer string.
    /// </summary>
    public void Init()
    {
        this.Level = int.Parse(this.LevelSTR);
    }
}

// 특수 캐릭터 추가 컴포넌트
public class PS_SimpleStatus____HitBodyCopy : MonoBehaviour
{
}
