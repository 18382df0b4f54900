// The roster tabs of the hero pickers; the value indexes the tab buttons.
public enum SelectHeroType { SHT_All = 0, SHT_Qian, SHT_Zhong, SHT_Hou, SHT_Employ }

// Where an item stands: in the team bar (Bottom) or in the roster (Top), a hired hero or not.
public enum SelectHeroItemBaseType { Bottom_Select_Employ = 0, Bottom_Select_No_Employ, Top_Select_Employ, Top_Select_No_Employ, Top_Unselect }

// The mine-defence roster's item states.
public enum MinermiraViodType { Bottom = 0, Top_Employ, Top_Select_Cur, Top_Select_No_Cur, Top_Unselect }

// Which battle the Page-based picker builds a team for.
public enum SelectHeroComefrom { COMMONT = 0, YUANZHENG_LEVEL, GUMU_LEVEL }
