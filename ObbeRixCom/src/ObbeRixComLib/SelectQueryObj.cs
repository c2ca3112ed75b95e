/*
 * Enumeration naming four column kinds, numbered from zero by default.
 */
namespace ObbeRixCom {
    public enum ColumnType {colString, colValor, colDateTime, colDefValues}
}
