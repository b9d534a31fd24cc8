-- 数据库脚本：表和存储过程（SQL Server T-SQL，批之间以 GO 分隔）

-- 通用过程：表名、列名、条件由调用者以 SQL 文本给出，值作为参数传入

-- 返回 @tn 中满足 @tw（含 where）的全部行
CREATE PROCEDURE pReturnDSTn
	@tn varchar(1000),
	@tw varchar(1000) = ''
AS
	EXEC('SELECT * FROM ' + @tn + ' ' + ISNULL(@tw, ''))
GO

-- 返回 @tn 中满足 @tw（含 where）的行数
CREATE PROCEDURE pReturnRCount
	@tn varchar(30),
	@tw nvarchar(3900) = ''
AS
	DECLARE @sql nvarchar(4000), @count int
	SET NOCOUNT ON
	SET @sql = N'SELECT @c = COUNT(*) FROM ' + @tn + N' ' + ISNULL(@tw, N'')
	EXEC sp_executesql @sql, N'@c int OUTPUT', @c = @count OUTPUT
	RETURN @count
GO

-- @cn 为 '1'（有满足 @tw 的行）或 '0'
CREATE PROCEDURE pExists
	@tn varchar(50),
	@tw varchar(2000) = '',
	@cn varchar(500) OUTPUT
AS
	DECLARE @sql nvarchar(4000), @count int
	SET NOCOUNT ON
	SET @sql = N'SELECT @c = COUNT(*) FROM ' + @tn + N' ' + ISNULL(@tw, '')
	EXEC sp_executesql @sql, N'@c int OUTPUT', @c = @count OUTPUT
	SET @cn = CASE WHEN @count > 0 THEN '1' ELSE '0' END
GO

-- 删除 @tn 中 @td 列等于 @id 的行
CREATE PROCEDURE pDeleteIdT
	@tn varchar(50),
	@td varchar(10),
	@id varchar(10)
AS
	DECLARE @sql nvarchar(4000)
	SET @sql = N'DELETE FROM ' + @tn + N' WHERE ' + @td + N' = @id'
	EXEC sp_executesql @sql, N'@id varchar(10)', @id = @id
GO

-- @cn 为 @tn 中满足 @tw 的行的 @td 列值
CREATE PROCEDURE pReturnTnTTw
	@td varchar(50),
	@tn varchar(50),
	@tw varchar(2000) = '',
	@cn varchar(500) OUTPUT
AS
	DECLARE @sql nvarchar(4000)
	SET NOCOUNT ON
	SET @sql = N'SELECT @v = ' + @td + N' FROM ' + @tn + N' ' + ISNULL(@tw, '')
	EXEC sp_executesql @sql, N'@v varchar(500) OUTPUT', @v = @cn OUTPUT
GO

-- 把 @tn 中满足 @tw 的行的 @td 列设为 @tdw；@tdw 按调用者给出的文本放在引号之间
-- （comAddZP.addclickCount 以 '+iclickcount+1+' 递增点击数）
CREATE PROCEDURE pUpdateTnTd
	@td varchar(50),
	@tdw varchar(200),
	@tw varchar(1000) = '',
	@tn varchar(50)
AS
	EXEC('UPDATE ' + @tn + ' SET ' + @td + ' = ''' + @tdw + ''' ' + @tw)
GO

-- 分页：第 @PageIndex 页（从 1 起），每页 @PageSize 行，按 @fldName 排序（@OrderType 1 降序，0 升序），
-- @strWhere 为不含 where 的条件
CREATE PROCEDURE pGetRecordByPage
	@tblName varchar(255),
	@fldName varchar(255),
	@fldCow varchar(1000) = '*',
	@GroupStr varchar(255) = '',
	@PageSize int = 10,
	@PageIndex int = 1,
	@OrderType bit = 0,
	@strWhere varchar(1500) = ''
AS
	DECLARE @sql nvarchar(4000), @where nvarchar(2000), @order nvarchar(300), @skip int
	SET NOCOUNT ON
	SET @where = CASE WHEN LTRIM(RTRIM(ISNULL(@strWhere, ''))) = '' THEN '' ELSE ' WHERE ' + @strWhere END
	SET @order = ' ORDER BY ' + @fldName + CASE WHEN @OrderType = 1 THEN ' DESC' ELSE ' ASC' END
	SET @skip = (@PageIndex - 1) * @PageSize
	SET @sql = N'SELECT TOP (@size) ' + @fldCow + N' FROM ' + @tblName
		+ N' WHERE ' + @fldName + N' NOT IN (SELECT TOP (@skip) ' + @fldName + N' FROM ' + @tblName + @where + @order + N')'
		+ CASE WHEN @where = '' THEN '' ELSE N' AND (' + @strWhere + N')' END
		+ ISNULL(@GroupStr, '') + @order
	EXEC sp_executesql @sql, N'@size int, @skip int', @size = @PageSize, @skip = @skip
GO

-- 卡
CREATE TABLE cardNo (
	iCardId int IDENTITY(1,1) PRIMARY KEY,
	vcCardNo varchar(20) NOT NULL UNIQUE,
	vcCardPwd nvarchar(128) NOT NULL,
	vcCardCommerce int NULL,
	vcCardCorrect int NULL DEFAULT (0),
	vcCardAddDate datetime NULL DEFAULT (getdate()),
	iCardPeriod int NULL DEFAULT (12),
	dateCardPeriod datetime NULL
)
GO

-- 1：卡号存在；0：不存在
CREATE PROCEDURE cardNo_Exists
	@vcCardNo varchar(20)
AS
	IF EXISTS (SELECT 1 FROM cardNo WHERE vcCardNo = @vcCardNo)
		RETURN 1
	RETURN 0
GO

-- 卡号与密码都相符的卡的 iCardId，否则 0
CREATE PROCEDURE cardNo_ExistsPwd
	@vcCardNo varchar(20),
	@vcCardPwd nvarchar(128)
AS
	DECLARE @id int
	SET @id = 0
	SELECT @id = iCardId FROM cardNo WHERE vcCardNo = @vcCardNo AND vcCardPwd = @vcCardPwd
	RETURN @id
GO

CREATE PROCEDURE cardNo_ADD
	@iCardId int OUTPUT,
	@vcCardNo varchar(20),
	@vcCardPwd varchar(50),
	@vcCardCommerce int
AS
	INSERT INTO cardNo (vcCardNo, vcCardPwd, vcCardCommerce) VALUES (@vcCardNo, @vcCardPwd, @vcCardCommerce)
	SET @iCardId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE cardNo_GetModel
	@iCardId int
AS
	SELECT * FROM cardNo WHERE iCardId = @iCardId
GO

CREATE PROCEDURE cardNo_Update
	@iCardId int,
	@vcCardPwd varchar(50)
AS
	UPDATE cardNo SET vcCardPwd = @vcCardPwd WHERE iCardId = @iCardId
GO

-- 用户的卡
CREATE TABLE fzUserCard (
	iUCFZId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NOT NULL,
	iCardId int NOT NULL,
	dateCarddate smalldatetime NULL
)
GO

CREATE PROCEDURE fzUserCard_ADD
	@iUCFZId int OUTPUT,
	@UserId uniqueidentifier,
	@iCardId int,
	@dateCarddate smalldatetime
AS
	INSERT INTO fzUserCard (UserId, iCardId, dateCarddate) VALUES (@UserId, @iCardId, @dateCarddate)
	SET @iUCFZId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE fzUserCard_Update
	@UserId uniqueidentifier,
	@dateCarddate smalldatetime
AS
	UPDATE fzUserCard SET dateCarddate = @dateCarddate WHERE UserId = @UserId
GO

-- 类别树：Column_Path 为自根起各级 Column_ID 以逗号相连，Column_Depth 为层数（根下一层为 1），
-- Column_Order 为在同一父节点下的次序
CREATE TABLE Tb_Column (
	Column_ID int IDENTITY(1,1) PRIMARY KEY,
	Column_Name nvarchar(50) NOT NULL,
	Parent_ID int NOT NULL DEFAULT (0),
	Column_Path varchar(1000) NULL,
	Column_Depth int NULL,
	Column_Order int NULL,
	Column_Intro nvarchar(50) NULL
)
GO

CREATE PROCEDURE sp_Column_List
AS
	SELECT Column_ID, Column_Name, Parent_ID, Column_Path, Column_Depth, Column_Order, Column_Intro
	FROM Tb_Column ORDER BY Column_Path
GO

-- 返回新节点的 Column_ID；父节点不存在时返回 0
CREATE PROCEDURE sp_Column_Insert
	@Parent_Id int,
	@Column_Name nvarchar(50),
	@Column_Intro nvarchar(50)
AS
	DECLARE @path varchar(1000), @depth int, @order int, @id int
	SET NOCOUNT ON
	SET @path = ''
	SET @depth = 0
	IF @Parent_Id <> 0
	BEGIN
		SELECT @path = Column_Path + ',', @depth = Column_Depth FROM Tb_Column WHERE Column_ID = @Parent_Id
		IF @@ROWCOUNT = 0
			RETURN 0
	END
	SELECT @order = ISNULL(MAX(Column_Order), 0) + 1 FROM Tb_Column WHERE Parent_ID = @Parent_Id
	INSERT INTO Tb_Column (Column_Name, Parent_ID, Column_Depth, Column_Order, Column_Intro)
	VALUES (@Column_Name, @Parent_Id, @depth + 1, @order, @Column_Intro)
	SET @id = SCOPE_IDENTITY()
	UPDATE Tb_Column SET Column_Path = @path + CAST(@id AS varchar(10)) WHERE Column_ID = @id
	RETURN @id
GO

-- 0：成功；8：父节点不存在（或是它自己、它的子孙）；1：节点不存在
CREATE PROCEDURE sp_Column_Update
	@Column_id int,
	@Column_Name nvarchar(50),
	@Parent_Id nvarchar(50),
	@Column_Intro nvarchar(50)
AS
	DECLARE @oldPath varchar(1000), @oldDepth int, @oldParent int, @parent int, @path varchar(1000), @depth int, @order int
	SET NOCOUNT ON
	SET @parent = CAST(@Parent_Id AS int)
	SELECT @oldPath = Column_Path, @oldDepth = Column_Depth, @oldParent = Parent_ID FROM Tb_Column WHERE Column_ID = @Column_id
	IF @@ROWCOUNT = 0
		RETURN 1
	SET @path = ''
	SET @depth = 0
	IF @parent <> 0
	BEGIN
		SELECT @path = Column_Path + ',', @depth = Column_Depth FROM Tb_Column
		WHERE Column_ID = @parent AND Column_Path <> @oldPath AND Column_Path NOT LIKE @oldPath + ',%'
		IF @@ROWCOUNT = 0
			RETURN 8
	END
	SET @order = NULL
	IF @parent <> @oldParent
		SELECT @order = ISNULL(MAX(Column_Order), 0) + 1 FROM Tb_Column WHERE Parent_ID = @parent
	SET @path = @path + CAST(@Column_id AS varchar(10))
	UPDATE Tb_Column
	SET Column_Path = @path + SUBSTRING(Column_Path, LEN(@oldPath) + 1, 1000),
		Column_Depth = Column_Depth + @depth + 1 - @oldDepth
	WHERE Column_Path LIKE @oldPath + ',%'
	UPDATE Tb_Column
	SET Column_Name = @Column_Name, Parent_ID = @parent, Column_Intro = @Column_Intro,
		Column_Path = @path, Column_Depth = @depth + 1, Column_Order = ISNULL(@order, Column_Order)
	WHERE Column_ID = @Column_id
	RETURN 0
GO

-- 0：成功；1：有子节点，未删除
CREATE PROCEDURE sp_Column_Delete
	@Column_id int
AS
	SET NOCOUNT ON
	IF EXISTS (SELECT 1 FROM Tb_Column WHERE Parent_ID = @Column_id)
		RETURN 1
	DELETE FROM Tb_Column WHERE Column_ID = @Column_id
	RETURN 0
GO
