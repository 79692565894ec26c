using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;

namespace Ixvilix.Construction.Systems.IO
{

    /// <summary>
    /// 엑셀 시트를 주로 핸들링하는 객체입니다. Microsoft.Office.Interop.Excel.Worksheet 객체를 확장하였습니다.
    /// </summary>
    public class SelriniaExcelSheet
    {

        #region Protected Component

        /// <summary>
        /// 원본 객체
        /// </summary>
        protected Worksheet _sheet;
        /// <summary>
        /// 사용된 행의 수
        /// </summary>
        public int UsedRowCount
        {
            get
            {
                return _sheet.UsedRange.Rows.Count;
            }
        }
        /// <summary>
        /// 사용된 열의 수
        /// </summary>
        public int UsedColumnCount
        {
            get
            {
                return _sheet.UsedRange.Columns.Count;
            }
        }
        /// <summary>
        /// 시트의 Range를 가져옵니다.
        /// </summary>
        public SelriniaExcelRange UsedRange
        {
            get
            {
                return new SelriniaExcelRange(_sheet.UsedRange);
            }
        }
        /// <summary>
        /// 시트의 이름을 가져옵니다.
        /// </summary>
        public string Name
        {
            get
            {
                return _sheet.Name;
            }
            set
            {
                _sheet.Name = value;
            }
        }
        /// <summary>
        /// 사용된 영역의 셀을 단일 배열로 가져오거나 값을 입력합니다.
        /// </summary>
        public List<List<string>> List
        {
            get
            {
                // Every cell becomes a string: empty cells give "", and numbers and dates give the
                // text of Value2, so dates come back as serial numbers, not formatted text.
                List<List<string>> result = new List<List<string>>();
                List<string> row = null;
                object value;
                // The Rows.Count and Columns.Count bounds reread UsedRange through COM on every
                // pass, and each cell read is another call, so large sheets are slow; an empty
                // sheet still has a one-cell used range and yields a single row with one empty
                // string.
                for (int i = 0; i < _sheet.UsedRange.Rows.Count; i++)
                {
                    row = new List<string>();
                    result.Add(row);
                    for (int j = 0; j < _sheet.UsedRange.Columns.Count; j++)
                    {
                        // Cells on UsedRange is relative to the used area, not to A1, so [i + 1, j
                        // + 1] is the i-th and j-th cell of that area even when it starts below or
                        // to the right of A1.
                        value = _sheet.UsedRange.Cells[i + 1, j + 1].Value2;
                        if (value == null)
                        {
                            row.Add("");
                        }
                        else
                        {
                            row.Add(value.ToString());
                        }
                    }
                }

                return result;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    for (int j = 0; j < value[i].Count; j++)
                    {
                        // Cells are written one at a time relative to the current used area, so
                        // writing a list larger than that area reaches past it, and cells the list
                        // does not cover keep their old values.
                        _sheet.UsedRange[i + 1, j + 1] = value[i][j].Clone();
                    }
                }
            }
        }

        /// <summary>
        /// 사용된 영역의 셀을 배열로 가져오거나 값을 입력합니다.
        /// </summary>
        public string[,] Array
        {
            get
            {
                // The array is zero-based while Cells is one-based, hence the +1 on both indices
                // below; a used range of 3 rows by 2 columns gives a [3, 2] array.
                string[,] arrayInfo = new string[_sheet.UsedRange.Rows.Count, _sheet.UsedRange.Columns.Count];
                object value;
                for (int i = 0; i < _sheet.UsedRange.Rows.Count; i++)
                {
                    for (int j = 0; j < _sheet.UsedRange.Columns.Count; j++)
                    {
                        value = _sheet.UsedRange.Cells[i + 1, j + 1].Value2;
                        if (value == null)
                        {
                            arrayInfo[i, j] = "";
                        }
                        else
                        {
                            arrayInfo[i, j] = value.ToString();
                        }
                    }
                }

                return arrayInfo;
            }
            set
            {
                // The whole array is assigned to the current used range in one call, so its shape
                // should match that range; Excel decides what happens to a smaller or larger
                // array.
                _sheet.UsedRange.Value = value;
            }
        }
        /// <summary>
        /// 배열의 값을 시트에 반영합니다.
        /// </summary>
        public virtual object[,] ArrayObject
        {
            set
            {
                // As with the Array setter, the array lands on the current used range and its
                // shape should match it.
                _sheet.UsedRange.Value = value;
            }
        }
        /// <summary>
        /// 원본 객체를 가져옵니다.
        /// </summary>
        internal Worksheet OriginalSheet
        {
            get
            {
                return _sheet;
            }
            set
            {
                _sheet = value;
            }
        }

        #endregion

        #region Indexer

        /// <summary>
        /// 엑셀 셀을 가져옵니다.
        /// </summary>
        /// <param name="x">특정 셀의 열 번호 (AZ 호환 안됨)</param>
        /// <param name="y">특정 셀의 행 번호</param>
        public SelriniaExcelRange this[int x, int y]
        {
            get
            {
                // Cells takes (row, column) while this indexer takes (x, y) = (column, row), so
                // the arguments are swapped here; this[3, 5] is cell C5.
                return new SelriniaExcelRange((Range)_sheet.Cells[y, x]);
            }
        }
        /// <summary>
        /// 엑셀 셀을 가져옵니다.
        /// </summary>
        /// <param name="range">특정 셀의 영역</param>
        public SelriniaExcelRange this[string range]
        {
            get
            {
                return new SelriniaExcelRange(_sheet.get_Range(range));
            }
        }
        /// <summary>
        /// 엑셀 셀을 가져옵니다.
        /// </summary>
        /// <param name="range1">특정 셀의 시작 영역</param>
        /// <param name="range2">특정 셀의 끝 영역</param>
        public SelriniaExcelRange this[string range1, string range2]
        {
            get
            {
                return new SelriniaExcelRange(_sheet.get_Range(range1, range2));
            }
        }
        /// <summary>
        /// 엑셀 셀을 가져옵니다.
        /// </summary>
        /// <param name="x1">시작 열 번호 (AZ 호환 안됨)</param>
        /// <param name="y1">시작 행 번호</param>
        /// <param name="x2">끝 열 번호 (AZ 호환 안됨)</param>
        /// <param name="y2">끝 행 번호</param>
        public SelriniaExcelRange this[int x1, int y1, int x2, int y2]
        {
            get
            {
                // The column and row swap here too, so this[1, 2, 3, 4] spans A2:C4.
                return new SelriniaExcelRange(_sheet.get_Range(_sheet.Cells[y1, x1], _sheet.Cells[y2, x2]));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="sheet">대상 객체</param>
        public SelriniaExcelSheet(Worksheet sheet)
        {
            _sheet = sheet;
        }

        #endregion

        #region Listing

        /// <summary>
        /// 워크시트를 선택합니다.
        /// </summary>
        public virtual void Select()
        {
            _sheet.Select();
        }

        #endregion

        #region ModifySheet

        /// <summary>
        /// 열을 추가하며 우측셀들을 우측으로 이동합니다.
        /// </summary>
        /// <param name="columnsString">삽입할 열의 이름 (ex - "A:A")</param>
        public virtual void InsertColumns(string columnsString)
        {
            _sheet.get_Range(columnsString).Insert(XlInsertShiftDirection.xlShiftToRight);
        }
        /// <summary>
        /// 열을 추가하며 우측셀들을 우측으로 이동합니다.
        /// </summary>
        /// <param name="columnIndex">삽입할 열의 시작 인덱스 (AZ 호환 안됨)</param>
        /// <param name="columnsCount">삽입할 열의 갯수</param>
        public virtual void InsertColumns(int columnIndex, int columnsCount)
        {
            // Columns[n] is 1-based, so columnIndex 3 with columnsCount 2 selects columns C
            // through D; a count of 0 or less puts the end column before the start.
            object fromObject = _sheet.Columns[columnIndex];
            object toObject = _sheet.Columns[columnIndex + columnsCount - 1];
            Range Columns = _sheet.get_Range(fromObject, toObject);
            Columns.Insert(XlInsertShiftDirection.xlShiftToRight);
        }
        /// <summary>
        /// 행을 추가하며 하단셀들을 하단으로 이동합니다.
        /// </summary>
        /// <param name="rowsString">삽입할 행의 이름 (ex - "1:1")</param>
        public virtual void InsertRows(string rowsString)
        {
            _sheet.get_Range(rowsString).Insert(XlInsertShiftDirection.xlShiftDown);
        }
        /// <summary>
        /// 행을 추가하며 하단셀들을 하단으로 이동합니다.
        /// </summary>
        /// <param name="rowIndex">삽입할 행의 시작 인덱스 (AZ 호환 안됨)</param>
        /// <param name="rowsCount">삽입할 행의 갯수</param>
        public virtual void InsertRows(int rowIndex, int rowsCount)
        {
            // toRow holds the last row: rowIndex 5 and rowsCount 3 build "5:7".
            int toRow = rowIndex + rowsCount - 1;
            string range = rowIndex.ToString() + ":" + toRow.ToString();
            InsertRows(range);
        }
        /// <summary>
        /// 열을 삭제하며 우측셀들을 좌측으로 이동합니다.
        /// </summary>
        /// <param name="columnsString">삭제할 열의 이름 (ex - "A:A")</param>
        public virtual void DeleteColumns(string columnsString)
        {
            _sheet.get_Range(columnsString).Delete(XlDeleteShiftDirection.xlShiftToLeft);
        }
        /// <summary>
        /// 열을 삭제하며 우측셀들을 좌측으로 이동합니다.
        /// </summary>
        /// <param name="columnIndex">삭제할 열의 시작 인덱스 (AZ 호환 안됨)</param>
        /// <param name="columnsCount">삭제할 열의 갯수</param>
        public virtual void DeleteColumns(int columnIndex, int columnsCount)
        {
            // Columns[n] is 1-based, so columnIndex 3 with columnsCount 2 deletes columns C
            // through D, shifting the rest left.
            object fromObject = _sheet.Columns[columnIndex];
            object toObject = _sheet.Columns[columnIndex + columnsCount - 1];
            Range Columns = _sheet.get_Range(fromObject, toObject);
            Columns.Delete(XlDeleteShiftDirection.xlShiftToLeft);
        }
        /// <summary>
        /// 행을 삭제하며 하단셀들을 상단으로 이동합니다.
        /// </summary>
        /// <param name="rowsString">삭제할 행의 이름 (ex - "1:1")</param>
        public virtual void DeleteRows(string rowsString)
        {
            _sheet.get_Range(rowsString).Delete(XlDeleteShiftDirection.xlShiftUp);
        }
        /// <summary>
        /// 행을 삭제하며 하단셀들을 상단으로 이동합니다.
        /// </summary>
        /// <param name="rowIndex">삭제할 행의 시작 인덱스 (AZ 호환 안됨)</param>
        /// <param name="rowsCount">삭제할 행의 갯수</param>
        public virtual void DeleteRows(int rowIndex, int rowsCount)
        {
            // toRow holds the last row: rowIndex 5 and rowsCount 3 build "5:7".
            int toRow = rowIndex + rowsCount - 1;
            string range = rowIndex.ToString() + ":" + toRow.ToString();
            DeleteRows(range);
        }

        /// <summary>
        /// 지정된 열을 선택하여 가져옵니다.
        /// </summary>
        /// <param name="column">가져올 열의 시작 인덱스입니다. (AZ 호환 안됨)</param>
        /// <param name="columnsCount">가져올 열의 갯수</param>
        public virtual SelriniaExcelRange SelectColumns(Int32 column, Int32 columnsCount)
        {
            // The range always starts at row 1 and ends at the used range's last row, so a used
            // area that does not start at row 1 is taken whole.
            return new SelriniaExcelRange(_sheet.get_Range(_sheet.Cells[1, column], _sheet.Cells[_sheet.UsedRange.Row + _sheet.UsedRange.Rows.Count - 1, column + columnsCount - 1]));
        }
        /// <summary>
        /// 지정된 행을 선택하여 가져옵니다.
        /// </summary>
        /// <param name="row">가져올 행의 시작 인덱스입니다.</param>
        /// <param name="rowsCount">가져올 행의 갯수</param>
        public virtual SelriniaExcelRange SelectRows(Int32 row, Int32 rowsCount)
        {
            // The range always starts at column 1 and ends at the used range's last column, as
            // SelectColumns does with rows.
            return new SelriniaExcelRange(_sheet.get_Range(_sheet.Cells[row, 1], _sheet.Cells[row + rowsCount - 1, _sheet.UsedRange.Column + _sheet.UsedRange.Columns.Count - 1]));
        }

        #endregion

        #region CopyPaste

        /// <summary>
        /// 범위를 복사하여 다른 범위에 붙여넣습니다.
        /// </summary>
        /// <param name="copyPosition">복사할 범위</param>
        /// <param name="pastePosition">붙여넣을 위치의 시작점</param>
        public virtual void CopyPasteRange(String copyPosition, String pastePosition)
        {
            // The destination string is passed straight to Copy, which in Excel takes a range as
            // its destination.
            _sheet.get_Range(copyPosition).Copy(pastePosition);
        }
        /// <summary>
        /// 범위를 복사하여 다른 범위에 붙여넣습니다.
        /// </summary>
        /// <param name="copyX1">복사할 시작지점의 열 번호 (AZ 호환 안됨)</param>
        /// <param name="copyY1">복사할 시작지점의 행 번호</param>
        /// <param name="copyX2">복사할 끝지점의 열 번호 (AZ 호환 안됨)</param>
        /// <param name="copyY2">복사할 끝지점의 행 번호</param>
        /// <param name="pasteX">붙여넣을 위치의 시작점의 열 번호 (AZ 호환 안됨)</param>
        /// <param name="pasteY">붙여넣을 위치의 시작점의 행 번호</param>
        public virtual void CopyPasteRange(Int32 copyX1, Int32 copyY1, Int32 copyX2, Int32 copyY2, Int32 pasteX, Int32 pasteY)
        {
            // Only the top-left paste cell is given; Excel extends the paste to the size of the
            // copied block from there.
            _sheet.get_Range((Range)_sheet.Cells[copyY1, copyX1], (Range)_sheet.Cells[copyY2, copyX2]).Copy(_sheet.Cells[pasteY, pasteX]);
        }

        #endregion

        #region Fill

        /// <summary>
        /// 범위를 지정된 반향으로 지정된 길이만큼 채우기를 합니다.
        /// </summary>
        /// <param name="leftColumn">왼쪽 열 번호</param>
        /// <param name="topRow">상단 행 번호</param>
        /// <param name="rightColumn">오른쪽 열 번호</param>
        /// <param name="bottomRow">하단 행 번호</param>
        /// <param name="fillLength">입력할 길이</param>
        /// <param name="direction">셀을 채우는 방향</param>
        /// <param name="target">셀에서 채우는 대상</param>
        public virtual void AutoFill(Int32 leftColumn, Int32 topRow, Int32 rightColumn, Int32 bottomRow, Int32 fillLength, FillDirection direction, FillTarget target)
        {
            // The source block comes first; the target below must start at the same cell and
            // contain it, which AutoFill requires.
            Range fillRange = _sheet.get_Range(_sheet.Cells[topRow, leftColumn], _sheet.Cells[bottomRow, rightColumn]);
            // The target stays null for any direction value not listed here, and AutoFill then
            // gets no destination.
            Range targetRange = null;
            switch (direction)
            {
                case FillDirection.Vertical:
                    // The target grows fillLength rows past the source bottom, so a 2-row source
                    // with fillLength 3 fills 5 rows in all; unlike the FillVertical length, this
                    // count excludes the source.
                    targetRange = _sheet.get_Range(_sheet.Cells[topRow, leftColumn], _sheet.Cells[bottomRow + fillLength, rightColumn]);
                    break;
                case FillDirection.Horizontal:
                    // The target grows fillLength columns past the source right edge, excluding
                    // the source.
                    targetRange = _sheet.get_Range(_sheet.Cells[topRow, leftColumn], _sheet.Cells[bottomRow, rightColumn + fillLength]);
                    break;
            }
            switch (target)
            {
                case FillTarget.Values:
                    fillRange.AutoFill(targetRange, XlAutoFillType.xlFillValues);
                    break;
                case FillTarget.Formats:
                    fillRange.AutoFill(targetRange, XlAutoFillType.xlFillFormats);
                    break;
                // The values pass runs first and the formats pass after it, so source formatting
                // ends up on the target together with the filled values.
                case FillTarget.Both:
                    fillRange.AutoFill(targetRange, XlAutoFillType.xlFillValues);
                    fillRange.AutoFill(targetRange, XlAutoFillType.xlFillFormats);
                    break;
            }
        }

        /// <summary>
        /// 범위를 지정된 범위만큼 채우기를 합니다.
        /// </summary>
        /// <param name="fillRange">채우기의 기준이 되는 범위</param>
        /// <param name="targetRange">채워질 범위</param>
        /// <param name="formatCopy">서식 채우기의 사용 여부</param>
        public virtual void FillRange(String fillRange, String targetRange, Boolean formatCopy)
        {
            // Values always fill; formats follow in a second pass only when formatCopy is set.
            _sheet.get_Range(fillRange).AutoFill(_sheet.get_Range(targetRange), XlAutoFillType.xlFillValues);
            if (formatCopy)
            {
                _sheet.get_Range(fillRange).AutoFill(_sheet.get_Range(targetRange), XlAutoFillType.xlFillFormats);
            }
        }

        /// <summary>
        /// 셀을 지정된 길이만큼 아래쪽으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn">채워질 열의 번호</param>
        /// <param name="fillRow">채워질 행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillVertical(Int32 fillColumn, Int32 fillRow, Int32 length)
        {
            ((Range)_sheet.Cells[fillRow, fillColumn]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow, fillColumn], _sheet.Cells[fillRow + length - 1, fillColumn]), XlAutoFillType.xlFillValues);
        }
        /// <summary>
        /// 열 또는 셀을 지정된 길이만큼 아래쪽으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn1">채워질 왼쪽열의 번호</param>
        /// <param name="fillRow1">채워질 상단행의 번호</param>
        /// <param name="fillColumn2">채워질 오른쪽열의 번호</param>
        /// <param name="fillRow2">채워질 하단행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillVertical(Int32 fillColumn1, Int32 fillRow1, Int32 fillColumn2, Int32 fillRow2, Int32 length)
        {
            // length counts the source, so source rows 2–3 with length 4 make the target end at
            // row 6 (3 + 4 − 1).
            _sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2 + length - 1, fillColumn2]), XlAutoFillType.xlFillValues);
        }
        /// <summary>
        /// 셀은 서식만을 지정된 길이만큼 아래쪽으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn">채워질 열의 번호</param>
        /// <param name="fillRow">채워질 행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillFormatVertical(Int32 fillColumn, Int32 fillRow, Int32 length)
        {
            ((Range)_sheet.Cells[fillRow, fillColumn]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow, fillColumn], _sheet.Cells[fillRow + length - 1, fillColumn]), XlAutoFillType.xlFillFormats);
        }
        /// <summary>
        /// 열 또는 셀은 서식만을 지정된 길이만큼 아래쪽으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn1">채워질 왼쪽열의 번호</param>
        /// <param name="fillRow1">채워질 상단행의 번호</param>
        /// <param name="fillColumn2">채워질 오른쪽열의 번호</param>
        /// <param name="fillRow2">채워질 하단행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillFormatVertical(Int32 fillColumn1, Int32 fillRow1, Int32 fillColumn2, Int32 fillRow2, Int32 length)
        {
            // length counts the source, as in FillVertical, so the target ends at fillRow2 +
            // length − 1.
            _sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2 + length - 1, fillColumn2]), XlAutoFillType.xlFillFormats);
        }
        /// <summary>
        /// 셀을 지정된 길이만큼 우측으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn">채워질 열의 번호</param>
        /// <param name="fillRow">채워질 행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillHorizonal(Int32 fillColumn, Int32 fillRow, Int32 length)
        {
            ((Range)_sheet.Cells[fillRow, fillColumn]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow, fillColumn], _sheet.Cells[fillRow, fillColumn + length - 1]), XlAutoFillType.xlFillValues);
        }
        /// <summary>
        /// 열 또은 셀을 지정된 길이만큼 우측으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn1">채워질 왼쪽열의 번호</param>
        /// <param name="fillRow1">채워질 상단행의 번호</param>
        /// <param name="fillColumn2">채워질 오른쪽열의 번호</param>
        /// <param name="fillRow2">채워질 하단행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillHorizonal(Int32 fillColumn1, Int32 fillRow1, Int32 fillColumn2, Int32 fillRow2, Int32 length)
        {
            // length counts the source, so the target ends at column fillColumn2 + length − 1.
            _sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2 + length - 1]), XlAutoFillType.xlFillValues);
        }
        /// <summary>
        /// 셀은 서식만을 지정된 길이만큼 우측으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn">채워질 열의 번호</param>
        /// <param name="fillRow">채워질 행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillFormatHorizonal(Int32 fillColumn, Int32 fillRow, Int32 length)
        {
            ((Range)_sheet.Cells[fillRow, fillColumn]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow, fillColumn], _sheet.Cells[fillRow, fillColumn + length - 1]), XlAutoFillType.xlFillFormats);
        }
        /// <summary>
        /// 열은 서식만을 지정된 길이만큼 우측으로 채우기를 합니다.
        /// </summary>
        /// <param name="fillColumn1">채워질 왼쪽열의 번호</param>
        /// <param name="fillRow1">채워질 상단행의 번호</param>
        /// <param name="fillColumn2">채워질 오른쪽열의 번호</param>
        /// <param name="fillRow2">채워질 하단행의 번호</param>
        /// <param name="length">채워질 길이 (원본 포함)</param>
        public virtual void FillFormatHorizonal(Int32 fillColumn1, Int32 fillRow1, Int32 fillColumn2, Int32 fillRow2, Int32 length)
        {
            // length counts the source, so the target ends at column fillColumn2 + length − 1.
            _sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2]).AutoFill(_sheet.get_Range(_sheet.Cells[fillRow1, fillColumn1], _sheet.Cells[fillRow2, fillColumn2 + length - 1]), XlAutoFillType.xlFillFormats);
        }

        #endregion

        #region Page

        /// <summary>
        /// 머릿글 텍스트를 일괄 변경합니다.
        /// </summary>
        /// <param name="oldText">기존 문자열</param>
        /// <param name="newText">바꿀 문자열</param>
        /// <param name="align">텍스트의 정렬에 따른 위치</param>
        public virtual void ReplaceHeaderProperty(String oldText, String newText, PageSetupAlign align)
        {
            switch (align)
            {
                case PageSetupAlign.Right:
                    // Replace changes every occurrence of oldText in the header section, including
                    // Excel's own & codes if they match.
                    _sheet.PageSetup.RightHeader = _sheet.PageSetup.RightHeader.Replace(oldText, newText);
                    break;
                case PageSetupAlign.Left:
                    _sheet.PageSetup.LeftHeader = _sheet.PageSetup.LeftHeader.Replace(oldText, newText);
                    break;
                case PageSetupAlign.Center:
                    _sheet.PageSetup.CenterHeader = _sheet.PageSetup.CenterHeader.Replace(oldText, newText);
                    break;
            }
        }
        /// <summary>
        /// 바닥글 텍스트를 일괄 변경합니다.
        /// </summary>
        /// <param name="oldText">기존 문자열</param>
        /// <param name="newText">바꿀 문자열</param>
        /// <param name="align">텍스트의 정렬에 따른 위치</param>
        public virtual void ReplaceFooterProperty(String oldText, String newText, PageSetupAlign align)
        {
            switch (align)
            {
                case PageSetupAlign.Right:
                    // Replace changes every occurrence of oldText in the footer section, including
                    // Excel's own & codes if they match.
                    _sheet.PageSetup.RightFooter = _sheet.PageSetup.RightFooter.Replace(oldText, newText);
                    break;
                case PageSetupAlign.Left:
                    _sheet.PageSetup.LeftFooter = _sheet.PageSetup.LeftFooter.Replace(oldText, newText);
                    break;
                case PageSetupAlign.Center:
                    _sheet.PageSetup.CenterFooter = _sheet.PageSetup.CenterFooter.Replace(oldText, newText);
                    break;
            }
        }
        /// <summary>
        /// 머릿글의 텍스트를 설정합니다.
        /// </summary>
        /// <param name="newText">바꿀 문자열</param>
        /// <param name="align">텍스트의 정렬에 따른 위치</param>
        public virtual void SetHeaderProperty(String newText, PageSetupAlign align)
        {
            switch (align)
            {
                case PageSetupAlign.Right:
                    _sheet.PageSetup.RightHeader = newText;
                    break;
                case PageSetupAlign.Left:
                    _sheet.PageSetup.LeftHeader = newText;
                    break;
                case PageSetupAlign.Center:
                    _sheet.PageSetup.CenterHeader = newText;
                    break;
            }
        }
        /// <summary>
        /// 바닥글 텍스트를 설정합니다.
        /// </summary>
        /// <param name="newText">바꿀 문자열</param>
        /// <param name="align">텍스트의 정렬에 따른 위치</param>
        public virtual void SetFooterProperty(String newText, PageSetupAlign align)
        {
            switch (align)
            {
                case PageSetupAlign.Right:
                    _sheet.PageSetup.RightFooter = newText;
                    break;
                case PageSetupAlign.Left:
                    _sheet.PageSetup.LeftFooter = newText;
                    break;
                case PageSetupAlign.Center:
                    _sheet.PageSetup.CenterFooter = newText;
                    break;
            }
        }

        #endregion

        #region Shape

        /// <summary>
        /// 시트에서 그룹화된 개체를 분리합니다.
        /// </summary>
        /// <param name="groupName">분리할 그룹화된 도형의 이름</param>
        public virtual void UnGroupShape(String groupName)
        {
            _sheet.Shapes.Item(groupName).Ungroup();
        }
        /// <summary>
        /// 시트에서 지정된 개체를 다시 그룹화합니다.
        /// </summary>
        /// <param name="itemName">다시 그룹화할 개체의 이름</param>
        /// <param name="newGroupName">새 그룹화된 개체의 이름</param>
        public virtual void ReGroupShape(String itemName, String newGroupName)
        {
            // Regroup rebuilds the group that itemName last belonged to, so an earlier
            // UnGroupShape on that group is needed first.
            _sheet.Shapes.get_Range(itemName).Regroup().Name = newGroupName;
        }

        /// <summary>
        /// 지정된 그림을 불러와 도형으로 삽입합니다.
        /// </summary>
        /// <param name="filepath">불러올 그림의 경로</param>
        /// <param name="left">왼쪽 변의 위치</param>
        /// <param name="top">윗쪽 변의 위치</param>
        /// <param name="width">넓이</param>
        /// <param name="height">높이</param>
        /// <param name="isScaleEquals">크기의 고정 여부</param>
        public virtual void AddPicture(String filepath, float left, float top, float width, float height, Boolean isScaleEquals)
        {
            // The picture is embedded, not linked (LinkToFile false, SaveWithDocument true), so
            // the document keeps no dependence on the file after this.
            Microsoft.Office.Interop.Excel.Shape picture = _sheet.Shapes.AddPicture(filepath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, left, top, width, height);
            // With the ratio locked, setting the height again rescales the width from the
            // picture's own proportions, so the given width is dropped and only the height holds.
            if (isScaleEquals)
            {
                picture.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                picture.Height = height;
            }
        }
        /// <summary>
        /// 지정된 도형을 그림으로 변경합니다.
        /// </summary>
        /// <param name="filepath">불러올 그림의 경로</param>
        /// <param name="objectName">바뀔 도형의 이름</param>
        public virtual void ReplacePicture(String filepath, String objectName)
        {
            // Position and size are read before Delete, because the shape cannot be used
            // afterward.
            float left, top, width, height;
            Microsoft.Office.Interop.Excel.Shape shape = _sheet.Shapes.Item(objectName);
            left = shape.Left;
            top = shape.Top;
            width = shape.Width;
            height = shape.Height;
            shape.Delete();
            // The new picture gets the old box's height and its own aspect ratio, so its width can
            // differ from the deleted shape's; added last, it then takes the old name.
            AddPicture(filepath, left, top, width, height, true);
            _sheet.Shapes.Item(_sheet.Shapes.Count).Name = objectName;
        }
        /// <summary>
        /// 지정된 도형 또는 그림의 예전 크기로 높이를 기준으로 변경합니다.
        /// </summary>
        /// <param name="objectName">기준으로 바뀔 도형의 이름</param>
        public virtual void ShapeScaleEqualHeight(String objectName)
        {
            Microsoft.Office.Interop.Excel.Shape shape = _sheet.Shapes.Item(objectName);
            // Setting the current height under a locked ratio makes Excel recompute the width from
            // the shape's proportions, restoring a stretched shape to its own ratio.
            float oldHeight = shape.Height;
            Microsoft.Office.Core.MsoTriState oldLockAspectRatio = shape.LockAspectRatio;
            shape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
            shape.Height = oldHeight;
            // The caller's lock setting is put back so only the size changes.
            shape.LockAspectRatio = oldLockAspectRatio;
        }

        /// <summary>
        /// 지정된 도형을 가져옵니다.
        /// </summary>
        public SelriniaExcelShape GetShape(String shapeName)
        {
            return new SelriniaExcelShape(this._sheet.Shapes.Item(shapeName));
        }

        /// <summary>
        /// 시트의 도형의 이름 리스트를 가져옵니다.
        /// </summary>
        public List<String> GetShapeNames()
        {
            List<String> result = new List<string>();
            foreach (Microsoft.Office.Interop.Excel.Shape shape in _sheet.Shapes)
            {
                result.Add(shape.Name);
            }

            return result;
        }
        /// <summary>
        /// 도형의 이름 존재 여부를 확인합니다.
        /// </summary>
        public bool ShapeExists(String shapeName)
        {
            List<String> shapenames = GetShapeNames();

            // The match is exact and case-sensitive, while Excel's own name lookup is not, so a
            // name that differs only in case reports false.
            return shapenames.Exists(delegate(String name)
            {
                return name == shapeName;
            });
        }

        #endregion

        #region Name

        /// <summary>
        /// 시트의 영역 이름의 리스트를 반환합니다.
        /// </summary>
        public List<String> GetNamesAllDifinition()
        {
            List<String> result = new List<string>();
            foreach (Microsoft.Office.Interop.Excel.Name name in _sheet.Names)
            {
                result.Add(name.NameLocal);
            }

            return result;
        }
        /// <summary>
        /// 시트의 영역 이름의 리스트를 반환합니다. (Print_Area 미포함)
        /// </summary>
        public List<String> GetNamesDifinition()
        {
            List<String> result = new List<string>();
            List<Microsoft.Office.Interop.Excel.Name> names = new List<Name>();
            // Names are copied into a list first so the filter below runs over the plain list, not
            // the live COM collection.
            foreach (Microsoft.Office.Interop.Excel.Name name in _sheet.Names)
            {
                names.Add(name);
            }
            string currentSheet = _sheet.Name;
            foreach (Microsoft.Office.Interop.Excel.Name name in names)
            {
                // Only names whose reference starts with "=SheetName!", or "='Sheet Name'!" for a
                // sheet name Excel quotes (its ' doubled), are kept, so names holding a constant
                // or formula are dropped.
                if ((((String)name.RefersToLocal).StartsWith("=" + currentSheet + "!") || ((String)name.RefersToLocal).StartsWith("='" + currentSheet.Replace("'", "''") + "'!")) && (!name.NameLocal.Contains("Print_Area")))
                {
                    result.Add(name.NameLocal);
                }
            }

            return result;
        }

        #endregion

        #region Other

        /// <summary>
        /// 시트를 인쇄합니다.
        /// </summary>
        public void PrintSheet()
        {
            // One collated copy goes to the active printer.
            _sheet.PrintOut(Copies: 1, Collate: true);
        }
        /// <summary>
        /// 시트를 인쇄합니다.
        /// </summary>
        /// <param name="printer">프린터의 이름</param>
        public void PrintSheet(String printer)
        {
            // ActivePrinter takes the printer name as Excel knows it.
            _sheet.PrintOut(Copies: 1, ActivePrinter: printer, Collate: true);
        }

        #endregion

        #region Chart

        /// <summary>
        /// 차트의 속성 정보를 조정합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="axisType">축 종류</param>
        /// <param name="scaleMin">축 눈금 단위의 최소값</param>
        /// <param name="scaleMax">축 눈금 단위의 최대값</param>
        /// <param name="unitMajor">축 기본 단위</param>
        /// <param name="unitMinor">축 보조 단위</param>
        /// <param name="isReverse">축 방향의 역순 여부</param>
        public virtual void SetChartAxis(string chartName, ChartAxisType axisType, double? scaleMin,
            double? scaleMax, double? unitMajor, double? unitMinor, bool? isReverse)
        {
            // ChartObjects looks the chart up by name and throws through COM if no chart has that
            // name.
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            Axis axis = null;
            // An axisType outside the four listed leaves axis null, and the first setting applied
            // then throws.
            switch (axisType)
            {
                case ChartAxisType.X_Primary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
                    break;
                case ChartAxisType.Y_Primary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
                    break;
                case ChartAxisType.X_Secondary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary);
                    break;
                case ChartAxisType.Y_Secondary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary);
                    break;
            }
            // Each null argument leaves its axis setting untouched, so only the given values
            // change.
            if (scaleMin.HasValue)
            {
                axis.MinimumScale = scaleMin.Value;
            }
            if (scaleMax.HasValue)
            {
                axis.MaximumScale = scaleMax.Value;
            }
            if (unitMajor.HasValue)
            {
                axis.MajorUnit = unitMajor.Value;
            }
            if (unitMinor.HasValue)
            {
                axis.MinorUnit = unitMinor.Value;
            }
            if (isReverse.HasValue)
            {
                axis.ReversePlotOrder = isReverse.Value;
            }
        }
        /// <summary>
        /// 차트의 축을 제거합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="axisType">축 종류</param>
        public virtual void DeleteChartAxis(string chartName, ChartAxisType axisType)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            Axis axis = null;
            switch (axisType)
            {
                case ChartAxisType.X_Primary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
                    break;
                case ChartAxisType.Y_Primary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
                    break;
                case ChartAxisType.X_Secondary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary);
                    break;
                case ChartAxisType.Y_Secondary:
                    axis = (Axis)chart.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary);
                    break;
            }
            // An axisType outside the four listed leaves axis null and this call throws; an axis
            // the chart lacks fails in Axes instead.
            axis.Delete();
        }

        /// <summary>
        /// 차트의 범례를 전부 제거합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        public virtual void DeleteChartLegend(string chartName)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            Legend legend = chart.Chart.Legend;
            legend.Delete();
        }
        /// <summary>
        /// 차트의 범례를 제거합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="index">제거할 범례의 인덱스 (1기준)</param>
        public virtual void DeleteChartLegend(string chartName, int index)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            Legend legend = chart.Chart.Legend;
            // The entry index is 1-based, matching Excel's collection order.
            legend.LegendEntries(index).Delete();
        }
        /// <summary>
        /// 차트의 범례 속성을 조정합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="x">범례의 X좌표</param>
        /// <param name="y">범례의 Y좌표</param>
        /// <param name="w">범례의 넓이</param>
        /// <param name="h">범례의 높이</param>
        public virtual void SetChartLegendSize(string chartName, double? x, double? y, double? w, double? h)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            Legend legend = chart.Chart.Legend;
            if (x.HasValue)
            {
                legend.Left = x.Value;
            }
            if (y.HasValue)
            {
                legend.Top = y.Value;
            }
            if (w.HasValue)
            {
                legend.Width = w.Value;
            }
            if (h.HasValue)
            {
                legend.Height = h.Value;
            }
        }
        /// <summary>
        /// 차트를 제거합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        public virtual void DeleteChart(string chartName)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            chart.Delete();
        }
        /// <summary>
        /// 차트의 X, Y 좌표를 가져옵니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        public virtual PointF GetChartLocation(string chartName)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            return new PointF((Single)chart.Left, (Single)chart.Top);
        }
        /// <summary>
        /// 차트의 X, Y 좌표를 입력합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="location">새로운 차트의 위치</param>
        public virtual void SetChartLocation(string chartName, PointF location)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            // Top is set before Left; the two are independent, and Excel may clip them to the
            // sheet.
            chart.Top = location.Y;
            chart.Left = location.X;
        }
        /// <summary>
        /// 차트의 넓이, 길이를 가져옵니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        public virtual SizeF GetChartSize(string chartName)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            return new SizeF((Single)chart.Width, (Single)chart.Height);
        }
        /// <summary>
        /// 차트의 넓이, 길이를 입력합니다.
        /// </summary>
        /// <param name="chartName">설정할 차트의 이름</param>
        /// <param name="size">새로운 차트의 사이즈</param>
        public virtual void SetChartSize(string chartName, SizeF size)
        {
            Microsoft.Office.Interop.Excel.ChartObject chart = (Microsoft.Office.Interop.Excel.ChartObject)(_sheet.ChartObjects(chartName));
            chart.Width = size.Width;
            chart.Height = size.Height;
        }

        #endregion

        #region Print

        /// <summary>
        /// 현재 인쇄영역을 제거합니다.
        /// </summary>
        public virtual void ClearPrintArea()
        {
            // An empty string removes the print area so the whole used area prints.
            _sheet.PageSetup.PrintArea = "";
        }
        /// <summary>
        /// 현재 인쇄영역을 입력합니다.
        /// </summary>
        /// <param name="area">입력할 인쇄영역의 범위 문자열 (ex - "$A$15:$N$27")</param>
        public virtual void SetPrintArea(string area)
        {
            _sheet.PageSetup.PrintArea = area;
        }
        /// <summary>
        /// 현재 인쇄영역을 가져옵니다.
        /// </summary>
        public virtual string GetPrintArea()
        {
            return _sheet.PageSetup.PrintArea;
        }
        /// <summary>
        /// 인쇄 페이지의 여백을 입력합니다.
        /// </summary>
        /// <param name="top">위쪽 여백 길이(Cm)</param>
        /// <param name="bottom">아래쪽 여백 길이(Cm)</param>
        /// <param name="left">왼쪽 여백 길이(Cm)</param>
        /// <param name="right">오른쪽 여백 길이(Cm)</param>
        /// <param name="header">머릿글 여백 길이(Cm)</param>
        /// <param name="footer">바닥글 길이(Cm)</param>
        public virtual void SetMargin(double? top, double? bottom, double? left, double? right, double? header, double? footer)
        {
            // Each null margin argument leaves that margin unchanged.
            if (top.HasValue)
            {
                // Excel stores margins in points, so centimetres are converted through the
                // application: 2.54 cm becomes 72 points.
                _sheet.PageSetup.TopMargin = _sheet.Application.CentimetersToPoints(top.Value);
            }
            if (bottom.HasValue)
            {
                _sheet.PageSetup.BottomMargin = _sheet.Application.CentimetersToPoints(bottom.Value);
            }
            if (left.HasValue)
            {
                _sheet.PageSetup.LeftMargin = _sheet.Application.CentimetersToPoints(left.Value);
            }
            if (right.HasValue)
            {
                _sheet.PageSetup.RightMargin = _sheet.Application.CentimetersToPoints(right.Value);
            }
            if (header.HasValue)
            {
                _sheet.PageSetup.HeaderMargin = _sheet.Application.CentimetersToPoints(header.Value);
            }
            if (footer.HasValue)
            {
                _sheet.PageSetup.FooterMargin = _sheet.Application.CentimetersToPoints(footer.Value);
            }
        }
        /// <summary>
        /// 지정된 페이지를 가로 기준으로 여백 중간에 맞춥니다.
        /// </summary>
        /// <param name="isCenter">가로 여백 중간에 맞춤 여부</param>
        public virtual void SetCenterH(bool isCenter)
        {
            _sheet.PageSetup.CenterHorizontally = isCenter;
        }
        /// <summary>
        /// 지정된 페이지를 세로 기준으로 여백 중간에 맞춥니다.
        /// </summary>
        /// <param name="isCenter">세로 여백 중간에 맞춤 여부</param>
        public virtual void SetCenterV(bool isCenter)
        {
            _sheet.PageSetup.CenterVertically = isCenter;
        }
        /// <summary>
        /// 페이지 방향을 입력합니다.
        /// </summary>
        /// <param name="isPortrait">세로 고정 여부</param>
        public virtual void SetOrientation(bool isPortrait)
        {
            if (isPortrait)
            {
                _sheet.PageSetup.Orientation = XlPageOrientation.xlPortrait;
            }
            else
            {
                _sheet.PageSetup.Orientation = XlPageOrientation.xlLandscape;
            }
        }
        /// <summary>
        /// 용지 크기를 입력합니다.
        /// </summary>
        /// <param name="paperSize">용지 크기</param>
        public virtual void SetPaperSize(SheetPaperSize paperSize)
        {
            // A value outside the listed ones leaves the paper size as it was.
            switch (paperSize)
            {
                case SheetPaperSize.A5:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperA5;
                    break;
                case SheetPaperSize.A4:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperA4;
                    break;
                case SheetPaperSize.A3:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperA3;
                    break;
                case SheetPaperSize.A4Small:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperA4Small;
                    break;
                case SheetPaperSize.B5:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperB5;
                    break;
                case SheetPaperSize.B4:
                    _sheet.PageSetup.PaperSize = XlPaperSize.xlPaperB4;
                    break;
            }
        }
        /// <summary>
        /// 흑백 인쇄를 할지 지정합니다.
        /// </summary>
        /// <param name="useBlackAndWhite">흑백 인쇄 사용 여부</param>
        public virtual void SetBlackAndWhite(bool useBlackAndWhite)
        {
            _sheet.PageSetup.BlackAndWhite = useBlackAndWhite;
        }

        /// <summary>
        /// 페이지의 확대 비율을 설정합니다.
        /// </summary>
        /// <param name="zoom">확대 비율(null - 확대 비율 접근 금지)</param>
        public virtual void SetZoom(int? zoom)
        {
            if (zoom.HasValue)
            {
                _sheet.PageSetup.Zoom = zoom.Value;
            }
            else
            {
                // Assigning false rather than a number clears the percentage zoom so that the
                // FitToPagesWide and FitToPagesTall settings govern scaling; a numeric zoom and
                // fit-to-pages exclude each other in Excel's page setup.
                _sheet.PageSetup.Zoom = false;
            }
        }
        /// <summary>
        /// 페이지의 좌우 폭 설정 여부를 설정합니다.
        /// </summary>
        /// <param name="useFit">세로로 여러 페이지 인쇄 설정 여부(true - 한페이지에 인쇄, false - 폭 유동적으로 여러 페이지에 걸쳐 인쇄)</param>
        public virtual void SetFitToPageWide(bool useFit)
        {
            if (useFit)
            {
                // This has effect only while Zoom is false, so call SetZoom(null) as well for the
                // fit to apply.
                _sheet.PageSetup.FitToPagesWide = 1;
            }
            else
            {
                // False here means no width limit, so the page count across follows the content; 1
                // squeezes the whole print width onto one page.
                _sheet.PageSetup.FitToPagesWide = false;
            }
        }
        /// <summary>
        /// 페이지의 상하 폭 설정 여부를 설정합니다.
        /// </summary>
        /// <param name="useFit">가로로 여러 페이지 인쇄 설정 여부(true - 한페이지에 인쇄, false - 폭 유동적으로 여러 페이지에 걸쳐 인쇄)</param>
        public virtual void SetFitToPageTall(bool useFit)
        {
            if (useFit)
            {
                // This has effect only while Zoom is false, so call SetZoom(null) as well for the
                // fit to apply.
                _sheet.PageSetup.FitToPagesTall = 1;
            }
            else
            {
                // False here means no height limit, so the page count down follows the content; 1
                // squeezes the whole print height onto one page.
                _sheet.PageSetup.FitToPagesTall = false;
            }
        }

        #endregion

        #region Protection

        /// <summary>
        /// 시트를 보호 상태로 설정합니다. 암호는 None로 설정합니다.
        /// </summary>
        public virtual void Protect()
        {
            // With no password, anyone can unprotect the sheet.
            _sheet.Protect();
        }
        /// <summary>
        /// 시트를 보호 상태로 설정합니다.
        /// </summary>
        /// <param name="password">암호</param>
        public virtual void Protect(string password)
        {
            // The same password must be given to UnProtect to lift the protection.
            _sheet.Protect(password);
        }
        /// <summary>
        /// 시트의 보호 상태를 해제합니다.
        /// </summary>
        public virtual void UnProtect()
        {
            _sheet.Unprotect();
        }
        /// <summary>
        /// 시트의 보호 상태를 해제합니다.
        /// </summary>
        /// <param name="password">암호</param>
        public virtual void UnProtect(string password)
        {
            _sheet.Unprotect(password);
        }


        #endregion

        #region Enum
        /// <summary>
        /// 차트 축의 종류
        /// </summary>
        public enum ChartAxisType
        {
            /// <summary>
            /// X축 (기본)
            /// </summary>
            X_Primary = 1,
            /// <summary>
            /// Y축 (기본)
            /// </summary>
            Y_Primary = 2,
            /// <summary>
            /// X축 (보조)
            /// </summary>
            X_Secondary = 3,
            /// <summary>
            /// Y축 (보조)
            /// </summary>
            Y_Secondary = 4
        }

        /// <summary>
        /// 채우기의 위치
        /// </summary>
        public enum FillDirection
        {
            /// <summary>
            /// 세로
            /// </summary>
            Vertical = 1,
            /// <summary>
            /// 가로
            /// </summary>
            Horizontal = 2
        }
        /// <summary>
        /// 채우기의 대상
        /// </summary>
        public enum FillTarget
        {
            /// <summary>
            /// 데이터
            /// </summary>
            Values = 1,
            /// <summary>
            /// 서식
            /// </summary>
            Formats = 2,
            /// <summary>
            /// 데이터, 서식
            /// </summary>
            Both = 3
        }
        /// <summary>
        /// 페이지 정렬
        /// </summary>
        public enum PageSetupAlign
        {
            /// <summary>
            /// 오른쪽
            /// </summary>
            Right = 0,
            /// <summary>
            /// 가운데
            /// </summary>
            Center = 1,
            /// <summary>
            /// 왼쪽
            /// </summary>
            Left = 2,
        }
        /// <summary>
        /// 시트의 용지 크기
        /// </summary>
        public enum SheetPaperSize
        {
            /// <summary>
            /// A5
            /// </summary>
            A5 = 1,
            /// <summary>
            /// A4
            /// </summary>
            A4 = 2,
            /// <summary>
            /// A3
            /// </summary>
            A3 = 3,
            /// <summary>
            /// A4소
            /// </summary>
            A4Small = 4,
            /// <summary>
            /// B5
            /// </summary>
            B5 = 5,
            /// <summary>
            /// B4
            /// </summary>
            B4 = 6
        }

        #endregion
    }
}
