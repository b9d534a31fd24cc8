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

-- 个人资料、企业资料、简历、招聘、应聘、收藏、订阅、短消息、聊天记录、通知、友情链接、资讯

CREATE TABLE perCommonData (
	iPerCDId int IDENTITY(1,1) PRIMARY KEY,
	vcMarriage char(10) NULL,
	dateShool smalldatetime NULL,
	UserId uniqueidentifier NULL,
	vcPerName varchar(20) NULL,
	chPerSex char(5) NULL,
	datePerBir smalldatetime NULL,
	vcEdu varchar(50) NULL,
	vcAddress varchar(50) NULL,
	vcContactType2 varchar(50) NULL,
	vcContactContent2 varchar(50) NULL,
	vcContactType varchar(50) NULL,
	vcContactContent varchar(50) NULL,
	vcPhotoName varchar(50) NULL,
	imgPhotoData image NULL,
	vcPhotoType varchar(50) NULL
)
GO

CREATE PROCEDURE perPhoto_Update
	@UserId uniqueidentifier,
	@vcPhotoName varchar(50),
	@vcPhotoType varchar(50),
	@imgPhotoData image
AS
	UPDATE perCommonData SET
		vcPhotoName = @vcPhotoName,
		vcPhotoType = @vcPhotoType,
		imgPhotoData = @imgPhotoData
	WHERE UserId = @UserId
GO

CREATE PROCEDURE perCommonData_ADD
	@iPerCDId int OUTPUT,
	@UserId uniqueidentifier,
	@vcPerName varchar(20),
	@chPerSex char(5),
	@datePerBir smalldatetime,
	@vcEdu varchar(50),
	@vcAddress varchar(50),
	@vcContactType varchar(50),
	@vcContactType2 varchar(50),
	@vcContactContent varchar(50),
	@vcContactContent2 varchar(50),
	@dateShool smalldatetime,
	@vcMarriage char(10)
AS
	INSERT INTO perCommonData (UserId, vcPerName, chPerSex, datePerBir, vcEdu, vcAddress, vcContactType, vcContactType2, vcContactContent, vcContactContent2, dateShool, vcMarriage)
	VALUES (@UserId, @vcPerName, @chPerSex, @datePerBir, @vcEdu, @vcAddress, @vcContactType, @vcContactType2, @vcContactContent, @vcContactContent2, @dateShool, @vcMarriage)
	SET @iPerCDId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perCommonData_Update
	@UserId uniqueidentifier,
	@vcPerName varchar(20),
	@chPerSex char(5),
	@datePerBir smalldatetime,
	@vcEdu varchar(50),
	@vcAddress varchar(50),
	@vcContactType varchar(50),
	@vcContactType2 varchar(50),
	@vcContactContent varchar(50),
	@vcContactContent2 varchar(50),
	@dateShool smalldatetime,
	@vcMarriage char(10)
AS
	UPDATE perCommonData SET
		vcPerName = @vcPerName,
		chPerSex = @chPerSex,
		datePerBir = @datePerBir,
		vcEdu = @vcEdu,
		vcAddress = @vcAddress,
		vcContactType = @vcContactType,
		vcContactType2 = @vcContactType2,
		vcContactContent = @vcContactContent,
		vcContactContent2 = @vcContactContent2,
		dateShool = @dateShool,
		vcMarriage = @vcMarriage
	WHERE UserId = @UserId
GO

CREATE TABLE comCommonData (
	iComCDID int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	vcComName varchar(50) NULL,
	vcComNo varchar(50) NULL,
	vcComAddressArea varchar(50) NULL,
	vcCityId varchar(50) NULL,
	chComCode char(10) NULL,
	vcComTel varchar(15) NULL,
	vcComContactP varchar(20) NULL,
	vcComContactSex char(5) NULL,
	vcComContactPPost varchar(20) NULL,
	textComContent text NULL,
	vcXZId varchar(50) NULL,
	vcComGM varchar(20) NULL,
	vcComUrl varchar(100) NULL,
	vcComFax varchar(10) NULL,
	vcHYId varchar(50) NULL,
	siComType smallint NULL
)
GO

CREATE PROCEDURE comCommonData_ADD
	@iComCDID int OUTPUT,
	@UserId uniqueidentifier,
	@vcComName varchar(50),
	@vcComNo varchar(50),
	@vcComAddressArea varchar(50),
	@vcCityId varchar(50),
	@chComCode char(10),
	@vcComTel varchar(15),
	@vcComContactP varchar(20),
	@vcComContactSex char(5),
	@vcComContactPPost varchar(20),
	@textComContent text,
	@vcXZId varchar(50),
	@vcComGM varchar(20),
	@vcComUrl varchar(100),
	@vcComFax varchar(10),
	@vcHYId varchar(50),
	@siComType smallint
AS
	INSERT INTO comCommonData (UserId, vcComName, vcComNo, vcComAddressArea, vcCityId, chComCode, vcComTel, vcComContactP, vcComContactSex, vcComContactPPost, textComContent, vcXZId, vcComGM, vcComUrl, vcComFax, vcHYId, siComType)
	VALUES (@UserId, @vcComName, @vcComNo, @vcComAddressArea, @vcCityId, @chComCode, @vcComTel, @vcComContactP, @vcComContactSex, @vcComContactPPost, @textComContent, @vcXZId, @vcComGM, @vcComUrl, @vcComFax, @vcHYId, @siComType)
	SET @iComCDID = SCOPE_IDENTITY()
GO

CREATE PROCEDURE comCommonData_Update
	@UserId uniqueidentifier,
	@vcComName varchar(50),
	@vcComNo varchar(50),
	@vcComAddressArea varchar(50),
	@vcCityId varchar(50),
	@chComCode char(10),
	@vcComTel varchar(15),
	@vcComContactP varchar(20),
	@vcComContactSex char(5),
	@vcComContactPPost varchar(20),
	@textComContent text,
	@vcXZId varchar(50),
	@vcComGM varchar(20),
	@vcComUrl varchar(100),
	@vcComFax varchar(10),
	@vcHYId varchar(50),
	@siComType smallint
AS
	UPDATE comCommonData SET
		vcComName = @vcComName,
		vcComNo = @vcComNo,
		vcComAddressArea = @vcComAddressArea,
		vcCityId = @vcCityId,
		chComCode = @chComCode,
		vcComTel = @vcComTel,
		vcComContactP = @vcComContactP,
		vcComContactSex = @vcComContactSex,
		vcComContactPPost = @vcComContactPPost,
		textComContent = @textComContent,
		vcXZId = @vcXZId,
		vcComGM = @vcComGM,
		vcComUrl = @vcComUrl,
		vcComFax = @vcComFax,
		vcHYId = @vcHYId,
		siComType = @siComType
	WHERE UserId = @UserId
GO

CREATE TABLE perjl (
	iJLId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	vcJLTitle varchar(50) NULL,
	textJLPJ text NULL,
	vcHYId varchar(50) NULL,
	vcZYSId varchar(50) NULL,
	vcZWClassId varchar(50) NULL,
	iJLJobYear int NULL,
	vcJLJobXZ varchar(50) NULL,
	vcJLJobHY varchar(50) NULL,
	vcJLJobZY varchar(50) NULL,
	vcCityId varchar(50) NULL,
	dateJLJobSTime smalldatetime NULL,
	vcJLNowXST char(10) NULL,
	mJLNowXS money NULL,
	vcJLHopeXST char(10) NULL,
	mJLHopeXS money NULL,
	dateJLAdd datetime NULL DEFAULT (getdate()),
	vcYY1 varchar(50) NULL,
	vcyyClass1 varchar(50) NULL,
	vcYY2 varchar(50) NULL,
	vcyyClass2 varchar(50) NULL,
	vcenclass varchar(50) NULL,
	vcenky varchar(50) NULL,
	iclickcount int NULL DEFAULT (0),
	dateJLupdate smalldatetime NULL DEFAULT (getdate())
)
GO

CREATE PROCEDURE perjl_ADD
	@iJLId int OUTPUT,
	@UserId uniqueidentifier,
	@vcJLTitle varchar(50),
	@textJLPJ text,
	@vcHYId varchar(50),
	@vcZYSId varchar(50),
	@vcZWClassId varchar(50),
	@iJLJobYear int,
	@vcJLJobXZ varchar(50),
	@vcJLJobHY varchar(50),
	@vcJLJobZY varchar(50),
	@vcCityId varchar(50),
	@dateJLJobSTime smalldatetime,
	@vcJLNowXST char(10),
	@mJLNowXS money,
	@vcJLHopeXST char(10),
	@mJLHopeXS money,
	@vcYY1 varchar(50),
	@vcyyClass1 varchar(50),
	@vcYY2 varchar(50),
	@vcyyClass2 varchar(50),
	@vcenclass varchar(50),
	@vcenky varchar(50)
AS
	INSERT INTO perjl (UserId, vcJLTitle, textJLPJ, vcHYId, vcZYSId, vcZWClassId, iJLJobYear, vcJLJobXZ, vcJLJobHY, vcJLJobZY, vcCityId, dateJLJobSTime, vcJLNowXST, mJLNowXS, vcJLHopeXST, mJLHopeXS, vcYY1, vcyyClass1, vcYY2, vcyyClass2, vcenclass, vcenky)
	VALUES (@UserId, @vcJLTitle, @textJLPJ, @vcHYId, @vcZYSId, @vcZWClassId, @iJLJobYear, @vcJLJobXZ, @vcJLJobHY, @vcJLJobZY, @vcCityId, @dateJLJobSTime, @vcJLNowXST, @mJLNowXS, @vcJLHopeXST, @mJLHopeXS, @vcYY1, @vcyyClass1, @vcYY2, @vcyyClass2, @vcenclass, @vcenky)
	SET @iJLId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perjl_Update
	@iJLId int,
	@UserId uniqueidentifier,
	@vcJLTitle varchar(50),
	@textJLPJ text,
	@vcHYId varchar(50),
	@vcZYSId varchar(50),
	@vcZWClassId varchar(50),
	@iJLJobYear int,
	@vcJLJobXZ varchar(50),
	@vcJLJobHY varchar(50),
	@vcJLJobZY varchar(50),
	@vcCityId varchar(50),
	@dateJLJobSTime smalldatetime,
	@vcJLNowXST char(10),
	@mJLNowXS money,
	@vcJLHopeXST char(10),
	@mJLHopeXS money,
	@vcYY1 varchar(50),
	@vcyyClass1 varchar(50),
	@vcYY2 varchar(50),
	@vcyyClass2 varchar(50),
	@vcenclass varchar(50),
	@vcenky varchar(50),
	@dateJLupdate smalldatetime
AS
	UPDATE perjl SET
		UserId = @UserId,
		vcJLTitle = @vcJLTitle,
		textJLPJ = @textJLPJ,
		vcHYId = @vcHYId,
		vcZYSId = @vcZYSId,
		vcZWClassId = @vcZWClassId,
		iJLJobYear = @iJLJobYear,
		vcJLJobXZ = @vcJLJobXZ,
		vcJLJobHY = @vcJLJobHY,
		vcJLJobZY = @vcJLJobZY,
		vcCityId = @vcCityId,
		dateJLJobSTime = @dateJLJobSTime,
		vcJLNowXST = @vcJLNowXST,
		mJLNowXS = @mJLNowXS,
		vcJLHopeXST = @vcJLHopeXST,
		mJLHopeXS = @mJLHopeXS,
		vcYY1 = @vcYY1,
		vcyyClass1 = @vcyyClass1,
		vcYY2 = @vcYY2,
		vcyyClass2 = @vcyyClass2,
		vcenclass = @vcenclass,
		vcenky = @vcenky,
		dateJLupdate = @dateJLupdate
	WHERE iJLId = @iJLId
GO

CREATE TABLE perEdu (
	iEduID int IDENTITY(1,1) PRIMARY KEY,
	vcEduSchool varchar(50) NULL,
	VCXLId varchar(50) NULL,
	dateStartTime smalldatetime NULL,
	dateEndTime smalldatetime NULL,
	vcZYType varchar(50) NULL,
	vcZYName varchar(50) NULL,
	vcCity varchar(20) NULL,
	textZYContent text NULL,
	iJLId int NULL
)
GO

CREATE PROCEDURE perEdu_ADD
	@iEduID int OUTPUT,
	@vcEduSchool varchar(50),
	@VCXLId varchar(50),
	@dateStartTime smalldatetime,
	@dateEndTime smalldatetime,
	@vcZYType varchar(50),
	@vcZYName varchar(50),
	@vcCity varchar(20),
	@textZYContent text,
	@iJLId int
AS
	INSERT INTO perEdu (vcEduSchool, VCXLId, dateStartTime, dateEndTime, vcZYType, vcZYName, vcCity, textZYContent, iJLId)
	VALUES (@vcEduSchool, @VCXLId, @dateStartTime, @dateEndTime, @vcZYType, @vcZYName, @vcCity, @textZYContent, @iJLId)
	SET @iEduID = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perEdu_Update
	@iEduID int,
	@vcEduSchool varchar(50),
	@VCXLId varchar(50),
	@dateStartTime smalldatetime,
	@dateEndTime smalldatetime,
	@vcZYType varchar(50),
	@vcZYName varchar(50),
	@vcCity varchar(20),
	@textZYContent text,
	@iJLId int
AS
	UPDATE perEdu SET
		vcEduSchool = @vcEduSchool,
		VCXLId = @VCXLId,
		dateStartTime = @dateStartTime,
		dateEndTime = @dateEndTime,
		vcZYType = @vcZYType,
		vcZYName = @vcZYName,
		vcCity = @vcCity,
		textZYContent = @textZYContent,
		iJLId = @iJLId
	WHERE iEduID = @iEduID
GO

CREATE TABLE perJobJY (
	iJobId int IDENTITY(1,1) PRIMARY KEY,
	vcCommpanyN varchar(50) NULL,
	dateJobTimeS smalldatetime NULL,
	dateJobTimeE smalldatetime NULL,
	vcJobZW varchar(50) NULL,
	vcCityId varchar(50) NULL,
	textJobZZ text NULL,
	iJLId int NULL
)
GO

CREATE PROCEDURE perJobJY_ADD
	@iJobId int OUTPUT,
	@vcCommpanyN varchar(50),
	@dateJobTimeS smalldatetime,
	@dateJobTimeE smalldatetime,
	@vcJobZW varchar(50),
	@vcCityId varchar(50),
	@textJobZZ text,
	@iJLId int
AS
	INSERT INTO perJobJY (vcCommpanyN, dateJobTimeS, dateJobTimeE, vcJobZW, vcCityId, textJobZZ, iJLId)
	VALUES (@vcCommpanyN, @dateJobTimeS, @dateJobTimeE, @vcJobZW, @vcCityId, @textJobZZ, @iJLId)
	SET @iJobId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perJobJY_Update
	@iJobId int,
	@vcCommpanyN varchar(50),
	@dateJobTimeS smalldatetime,
	@dateJobTimeE smalldatetime,
	@vcJobZW varchar(50),
	@vcCityId varchar(50),
	@textJobZZ text,
	@iJLId int
AS
	UPDATE perJobJY SET
		vcCommpanyN = @vcCommpanyN,
		dateJobTimeS = @dateJobTimeS,
		dateJobTimeE = @dateJobTimeE,
		vcJobZW = @vcJobZW,
		vcCityId = @vcCityId,
		textJobZZ = @textJobZZ,
		iJLId = @iJLId
	WHERE iJobId = @iJobId
GO

CREATE TABLE comAddZP (
	iZPId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	iclickCount int NULL DEFAULT (0),
	vcPostName varchar(50) NULL,
	vcPostClass varchar(50) NULL,
	vcPostXZ varchar(50) NULL,
	iPostZPCount int NULL,
	vcCityId varchar(50) NULL,
	textPostContent text NULL,
	vcPostSalary varchar(20) NULL,
	vcPostSalaryOt varchar(50) NULL,
	vcPostWorkHis varchar(20) NULL,
	vcXLId varchar(50) NULL,
	vcPostYY1 varchar(50) NULL,
	vcPostYY1class varchar(10) NULL,
	vcPostYY2 varchar(50) NULL,
	vcPostYY2class varchar(10) NULL,
	vcPostTime datetime NULL DEFAULT (getdate()),
	siPostType smallint NULL,
	datepostupdate smalldatetime NULL DEFAULT (getdate())
)
GO

CREATE PROCEDURE comAddZP_ADD
	@iZPId int OUTPUT,
	@UserId uniqueidentifier,
	@vcPostName varchar(50),
	@vcPostClass varchar(50),
	@vcPostXZ varchar(50),
	@iPostZPCount int,
	@vcCityId varchar(50),
	@textPostContent text,
	@vcPostSalary varchar(20),
	@vcPostSalaryOt varchar(50),
	@vcPostWorkHis varchar(20),
	@vcXLId varchar(50),
	@vcPostYY1 varchar(50),
	@vcPostYY1class varchar(10),
	@vcPostYY2 varchar(50),
	@vcPostYY2class varchar(10),
	@siPostType smallint
AS
	INSERT INTO comAddZP (UserId, vcPostName, vcPostClass, vcPostXZ, iPostZPCount, vcCityId, textPostContent, vcPostSalary, vcPostSalaryOt, vcPostWorkHis, vcXLId, vcPostYY1, vcPostYY1class, vcPostYY2, vcPostYY2class, siPostType)
	VALUES (@UserId, @vcPostName, @vcPostClass, @vcPostXZ, @iPostZPCount, @vcCityId, @textPostContent, @vcPostSalary, @vcPostSalaryOt, @vcPostWorkHis, @vcXLId, @vcPostYY1, @vcPostYY1class, @vcPostYY2, @vcPostYY2class, @siPostType)
	SET @iZPId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE comAddZP_Update
	@iZPId int,
	@vcPostName varchar(50),
	@vcPostClass varchar(50),
	@vcPostXZ varchar(50),
	@iPostZPCount int,
	@vcCityId varchar(50),
	@textPostContent text,
	@vcPostSalary varchar(20),
	@vcPostSalaryOt varchar(50),
	@vcPostWorkHis varchar(20),
	@vcXLId varchar(50),
	@vcPostYY1 varchar(50),
	@vcPostYY1class varchar(10),
	@vcPostYY2 varchar(50),
	@vcPostYY2class varchar(10),
	@siPostType smallint,
	@datepostupdate smalldatetime
AS
	UPDATE comAddZP SET
		vcPostName = @vcPostName,
		vcPostClass = @vcPostClass,
		vcPostXZ = @vcPostXZ,
		iPostZPCount = @iPostZPCount,
		vcCityId = @vcCityId,
		textPostContent = @textPostContent,
		vcPostSalary = @vcPostSalary,
		vcPostSalaryOt = @vcPostSalaryOt,
		vcPostWorkHis = @vcPostWorkHis,
		vcXLId = @vcXLId,
		vcPostYY1 = @vcPostYY1,
		vcPostYY1class = @vcPostYY1class,
		vcPostYY2 = @vcPostYY2,
		vcPostYY2class = @vcPostYY2class,
		siPostType = @siPostType,
		datepostupdate = @datepostupdate
	WHERE iZPId = @iZPId
GO

CREATE TABLE perpostapply (
	iApplyId int IDENTITY(1,1) PRIMARY KEY,
	dateHfTime smalldatetime NULL,
	vczptitle varchar(50) NULL,
	vcjltitle varchar(50) NULL,
	UserId uniqueidentifier NULL,
	iZPId int NULL,
	bitzp bit NULL DEFAULT (0),
	iJLId int NULL,
	bitjl bit NULL DEFAULT (0),
	dateApplyTime datetime NULL DEFAULT (getdate()),
	textapply text NULL
)
GO

CREATE PROCEDURE perpostapply_ADD
	@iApplyId int OUTPUT,
	@UserId uniqueidentifier,
	@iZPId int,
	@iJLId int,
	@vcjltitle varchar(50),
	@vczptitle varchar(50)
AS
	INSERT INTO perpostapply (UserId, iZPId, iJLId, vcjltitle, vczptitle)
	VALUES (@UserId, @iZPId, @iJLId, @vcjltitle, @vczptitle)
	SET @iApplyId = SCOPE_IDENTITY()
GO

-- 企业对某简历应聘某职位的回复
CREATE PROCEDURE perpostapply_Update
	@iZPId int,
	@iJLId int,
	@textapply text,
	@dateHfTime smalldatetime
AS
	UPDATE perpostapply SET
		textapply = @textapply,
		dateHfTime = @dateHfTime
	WHERE iZPId = @iZPId AND iJLId = @iJLId
GO

CREATE TABLE compostApplyH (
	iCApplyId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	vczptitle varchar(50) NULL,
	iZPId int NULL,
	bitzp bit NULL DEFAULT (0),
	vcjltitle varchar(50) NULL,
	iJLId int NULL,
	bitjl bit NULL DEFAULT (0),
	dateApplyTime smalldatetime NULL DEFAULT (getdate()),
	textapply text NULL,
	dateHfTime smalldatetime NULL
)
GO

CREATE PROCEDURE compostApplyH_ADD
	@iCApplyId int OUTPUT,
	@UserId uniqueidentifier,
	@vczptitle varchar(50),
	@iZPId int,
	@vcjltitle varchar(50),
	@iJLId int,
	@textapply text
AS
	INSERT INTO compostApplyH (UserId, vczptitle, iZPId, vcjltitle, iJLId, textapply)
	VALUES (@UserId, @vczptitle, @iZPId, @vcjltitle, @iJLId, @textapply)
	SET @iCApplyId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE compostApplyH_Update
	@iCApplyId int,
	@UserId uniqueidentifier,
	@vczptitle varchar(50),
	@iZPId int,
	@bitzp bit,
	@vcjltitle varchar(50),
	@iJLId int,
	@bitjl bit,
	@dateApplyTime smalldatetime,
	@textapply text,
	@dateHfTime smalldatetime
AS
	UPDATE compostApplyH SET
		UserId = @UserId,
		vczptitle = @vczptitle,
		iZPId = @iZPId,
		bitzp = @bitzp,
		vcjltitle = @vcjltitle,
		iJLId = @iJLId,
		bitjl = @bitjl,
		dateApplyTime = @dateApplyTime,
		textapply = @textapply,
		dateHfTime = @dateHfTime
	WHERE iCApplyId = @iCApplyId
GO

CREATE TABLE comJlApply (
	iApplyId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	vctjlTitle varchar(50) NULL,
	ijlid int NULL,
	AddUserId uniqueidentifier NULL,
	bitjl bit NULL DEFAULT (0),
	dateApplyTime smalldatetime NULL DEFAULT (getdate()),
	textPJ text NULL
)
GO

CREATE PROCEDURE comJlApply_ADD
	@iApplyId int OUTPUT,
	@UserId uniqueidentifier,
	@vctjlTitle varchar(50),
	@ijlid int,
	@AddUserId uniqueidentifier,
	@textPJ text
AS
	INSERT INTO comJlApply (UserId, vctjlTitle, ijlid, AddUserId, textPJ)
	VALUES (@UserId, @vctjlTitle, @ijlid, @AddUserId, @textPJ)
	SET @iApplyId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE comJlApply_Update
	@iApplyId int,
	@UserId uniqueidentifier,
	@vctjlTitle varchar(50),
	@ijlid int,
	@AddUserId uniqueidentifier,
	@bitjl bit,
	@dateApplyTime smalldatetime,
	@textPJ text
AS
	UPDATE comJlApply SET
		UserId = @UserId,
		vctjlTitle = @vctjlTitle,
		ijlid = @ijlid,
		AddUserId = @AddUserId,
		bitjl = @bitjl,
		dateApplyTime = @dateApplyTime,
		textPJ = @textPJ
	WHERE iApplyId = @iApplyId
GO

CREATE TABLE perPostFav (
	iPostFavId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	postId int NULL,
	vcpostName varchar(50) NULL,
	vcpostComName varchar(50) NULL,
	datePostFavTime datetime NULL DEFAULT (getdate()),
	bitPostCheck bit NULL DEFAULT (0)
)
GO

CREATE PROCEDURE perPostFav_ADD
	@iPostFavId int OUTPUT,
	@UserId uniqueidentifier,
	@postId int,
	@vcpostName varchar(50),
	@vcpostComName varchar(50)
AS
	INSERT INTO perPostFav (UserId, postId, vcpostName, vcpostComName)
	VALUES (@UserId, @postId, @vcpostName, @vcpostComName)
	SET @iPostFavId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perPostFav_Update
	@iPostFavId int,
	@UserId uniqueidentifier,
	@postId int,
	@vcpostName varchar(50),
	@vcpostComName varchar(50),
	@bitPostCheck bit
AS
	UPDATE perPostFav SET
		UserId = @UserId,
		postId = @postId,
		vcpostName = @vcpostName,
		vcpostComName = @vcpostComName,
		bitPostCheck = @bitPostCheck
	WHERE iPostFavId = @iPostFavId
GO

CREATE TABLE comJlFav (
	iPostFavId int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	jlid int NULL,
	vcJltitle varchar(50) NULL,
	vcAddJlPerName varchar(50) NULL,
	datePostFavTime smalldatetime NULL DEFAULT (getdate()),
	bitPostCheck bit NULL DEFAULT (0)
)
GO

CREATE PROCEDURE comJlFav_ADD
	@iPostFavId int OUTPUT,
	@UserId uniqueidentifier,
	@jlid int,
	@vcJltitle varchar(50),
	@vcAddJlPerName varchar(50)
AS
	INSERT INTO comJlFav (UserId, jlid, vcJltitle, vcAddJlPerName)
	VALUES (@UserId, @jlid, @vcJltitle, @vcAddJlPerName)
	SET @iPostFavId = SCOPE_IDENTITY()
GO

CREATE PROCEDURE comJlFav_Update
	@iPostFavId int,
	@UserId uniqueidentifier,
	@jlid int,
	@vcJltitle varchar(50),
	@vcAddJlPerName varchar(50),
	@datePostFavTime smalldatetime,
	@bitPostCheck bit
AS
	UPDATE comJlFav SET
		UserId = @UserId,
		jlid = @jlid,
		vcJltitle = @vcJltitle,
		vcAddJlPerName = @vcAddJlPerName,
		datePostFavTime = @datePostFavTime,
		bitPostCheck = @bitPostCheck
	WHERE iPostFavId = @iPostFavId
GO

CREATE TABLE perPostDY (
	iPostDYID int IDENTITY(1,1) PRIMARY KEY,
	dateUpdateTime smalldatetime NULL DEFAULT (getdate()),
	UserId uniqueidentifier NULL,
	iPostSearchName varchar(50) NULL,
	iPostDYTime int NULL,
	iPostDYEmail varchar(50) NULL,
	vcPostClass varchar(200) NULL,
	vcPostHYClass varchar(200) NULL,
	vcPostAddress varchar(200) NULL,
	vcPostKey varchar(100) NULL,
	vcPostTime varchar(50) NULL,
	vcPostCheck bit NULL DEFAULT (0),
	vcXZId varchar(50) NULL,
	vcComGM varchar(20) NULL,
	vcPostSalary varchar(20) NULL,
	vcPostXZ varchar(50) NULL,
	vcPostWorkHis varchar(20) NULL,
	vcXLId varchar(50) NULL
)
GO

CREATE PROCEDURE perPostDY_ADD
	@iPostDYID int OUTPUT,
	@UserId uniqueidentifier,
	@iPostSearchName varchar(50),
	@iPostDYTime int,
	@iPostDYEmail varchar(50),
	@vcPostClass varchar(200),
	@vcPostHYClass varchar(200),
	@vcPostAddress varchar(200),
	@vcPostKey varchar(100),
	@vcPostTime varchar(50),
	@vcPostCheck bit,
	@vcXZId varchar(50),
	@vcComGM varchar(20),
	@vcPostSalary varchar(20),
	@vcPostXZ varchar(50),
	@vcPostWorkHis varchar(20),
	@vcXLId varchar(50)
AS
	INSERT INTO perPostDY (UserId, iPostSearchName, iPostDYTime, iPostDYEmail, vcPostClass, vcPostHYClass, vcPostAddress, vcPostKey, vcPostTime, vcPostCheck, vcXZId, vcComGM, vcPostSalary, vcPostXZ, vcPostWorkHis, vcXLId)
	VALUES (@UserId, @iPostSearchName, @iPostDYTime, @iPostDYEmail, @vcPostClass, @vcPostHYClass, @vcPostAddress, @vcPostKey, @vcPostTime, @vcPostCheck, @vcXZId, @vcComGM, @vcPostSalary, @vcPostXZ, @vcPostWorkHis, @vcXLId)
	SET @iPostDYID = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perPostDY_Update
	@iPostDYID int,
	@UserId uniqueidentifier,
	@iPostSearchName varchar(50),
	@iPostDYTime int,
	@iPostDYEmail varchar(50),
	@vcPostClass varchar(200),
	@vcPostHYClass varchar(200),
	@vcPostAddress varchar(200),
	@vcPostKey varchar(100),
	@vcPostTime varchar(50),
	@vcPostCheck bit,
	@vcXZId varchar(50),
	@vcComGM varchar(20),
	@vcPostSalary varchar(20),
	@vcPostXZ varchar(50),
	@vcPostWorkHis varchar(20),
	@vcXLId varchar(50),
	@dateUpdateTime smalldatetime
AS
	UPDATE perPostDY SET
		UserId = @UserId,
		iPostSearchName = @iPostSearchName,
		iPostDYTime = @iPostDYTime,
		iPostDYEmail = @iPostDYEmail,
		vcPostClass = @vcPostClass,
		vcPostHYClass = @vcPostHYClass,
		vcPostAddress = @vcPostAddress,
		vcPostKey = @vcPostKey,
		vcPostTime = @vcPostTime,
		vcPostCheck = @vcPostCheck,
		vcXZId = @vcXZId,
		vcComGM = @vcComGM,
		vcPostSalary = @vcPostSalary,
		vcPostXZ = @vcPostXZ,
		vcPostWorkHis = @vcPostWorkHis,
		vcXLId = @vcXLId,
		dateUpdateTime = @dateUpdateTime
	WHERE iPostDYID = @iPostDYID
GO

CREATE TABLE comPerDY (
	iPerDYID int IDENTITY(1,1) PRIMARY KEY,
	vcPostYY1 varchar(50) NULL,
	vcPostYY1class varchar(20) NULL,
	UserId uniqueidentifier NULL,
	iPerSearchName varchar(50) NULL,
	datePerJLTime varchar(50) NULL,
	iPerDYTime int NULL,
	iPerDYEmail varchar(100) NULL,
	vcPerAddress varchar(100) NULL,
	vcPerKey varchar(100) NULL,
	vcPerXL varchar(30) NULL,
	iPerYear varchar(30) NULL,
	vcPerPost varchar(200) NULL,
	datecPerTime smalldatetime NULL DEFAULT (getdate()),
	vcPerCheck bit NULL DEFAULT (0),
	vcworkyear varchar(50) NULL,
	bitContainZGXL bit NULL DEFAULT (0),
	bitContainGZJY bit NULL DEFAULT (0),
	vcPostXZ varchar(50) NULL,
	vcPostSalary varchar(20) NULL
)
GO

CREATE PROCEDURE comPerDY_ADD
	@iPerDYID int OUTPUT,
	@UserId uniqueidentifier,
	@iPerSearchName varchar(50),
	@datePerJLTime varchar(50),
	@iPerDYTime int,
	@iPerDYEmail varchar(100),
	@vcPerAddress varchar(100),
	@vcPerKey varchar(100),
	@vcPerXL varchar(30),
	@iPerYear varchar(30),
	@vcPerPost varchar(200),
	@vcworkyear varchar(50),
	@bitContainZGXL bit,
	@bitContainGZJY bit,
	@vcPostYY1 varchar(50),
	@vcPostYY1class varchar(20),
	@vcPostXZ varchar(50),
	@vcPostSalary varchar(20)
AS
	INSERT INTO comPerDY (UserId, iPerSearchName, datePerJLTime, iPerDYTime, iPerDYEmail, vcPerAddress, vcPerKey, vcPerXL, iPerYear, vcPerPost, vcworkyear, bitContainZGXL, bitContainGZJY, vcPostYY1, vcPostYY1class, vcPostXZ, vcPostSalary)
	VALUES (@UserId, @iPerSearchName, @datePerJLTime, @iPerDYTime, @iPerDYEmail, @vcPerAddress, @vcPerKey, @vcPerXL, @iPerYear, @vcPerPost, @vcworkyear, @bitContainZGXL, @bitContainGZJY, @vcPostYY1, @vcPostYY1class, @vcPostXZ, @vcPostSalary)
	SET @iPerDYID = SCOPE_IDENTITY()
GO

CREATE PROCEDURE comPerDY_Update
	@iPerDYID int,
	@iPerSearchName varchar(50),
	@datePerJLTime varchar(50),
	@iPerDYTime int,
	@iPerDYEmail varchar(100),
	@vcPerAddress varchar(100),
	@vcPerKey varchar(100),
	@vcPerXL varchar(30),
	@iPerYear varchar(30),
	@vcPerPost varchar(200),
	@vcworkyear varchar(50),
	@bitContainZGXL bit,
	@bitContainGZJY bit,
	@datecPerTime smalldatetime,
	@vcPostYY1 varchar(50),
	@vcPostYY1class varchar(20),
	@vcPostXZ varchar(50),
	@vcPostSalary varchar(20)
AS
	UPDATE comPerDY SET
		iPerSearchName = @iPerSearchName,
		datePerJLTime = @datePerJLTime,
		iPerDYTime = @iPerDYTime,
		iPerDYEmail = @iPerDYEmail,
		vcPerAddress = @vcPerAddress,
		vcPerKey = @vcPerKey,
		vcPerXL = @vcPerXL,
		iPerYear = @iPerYear,
		vcPerPost = @vcPerPost,
		vcworkyear = @vcworkyear,
		bitContainZGXL = @bitContainZGXL,
		bitContainGZJY = @bitContainGZJY,
		datecPerTime = @datecPerTime,
		vcPostYY1 = @vcPostYY1,
		vcPostYY1class = @vcPostYY1class,
		vcPostXZ = @vcPostXZ,
		vcPostSalary = @vcPostSalary
	WHERE iPerDYID = @iPerDYID
GO

CREATE TABLE messagesend (
	imsid int IDENTITY(1,1) PRIMARY KEY,
	Suserid uniqueidentifier NULL,
	Ruserid uniqueidentifier NULL,
	vcSmessageTitle varchar(50) NULL,
	textSmessageC text NULL,
	dateSMtime datetime NULL DEFAULT (getdate()),
	bitWasteMessage bit NULL DEFAULT (0)
)
GO

CREATE PROCEDURE messagesend_ADD
	@imsid int OUTPUT,
	@Suserid uniqueidentifier,
	@Ruserid uniqueidentifier,
	@vcSmessageTitle varchar(50),
	@textSmessageC text
AS
	INSERT INTO messagesend (Suserid, Ruserid, vcSmessageTitle, textSmessageC)
	VALUES (@Suserid, @Ruserid, @vcSmessageTitle, @textSmessageC)
	SET @imsid = SCOPE_IDENTITY()
GO

CREATE TABLE messagereceive (
	imrid int IDENTITY(1,1) PRIMARY KEY,
	Suserid uniqueidentifier NULL,
	Ruserid uniqueidentifier NULL,
	vcSmessageTitle varchar(50) NULL,
	textSmessageC text NULL,
	dateSMtime datetime NULL DEFAULT (getdate()),
	bitWasteMessage bit NULL DEFAULT (0),
	bitNew bit NULL DEFAULT (1)
)
GO

CREATE PROCEDURE messagereceive_ADD
	@imrid int OUTPUT,
	@Suserid uniqueidentifier,
	@Ruserid uniqueidentifier,
	@vcSmessageTitle varchar(50),
	@textSmessageC text
AS
	INSERT INTO messagereceive (Suserid, Ruserid, vcSmessageTitle, textSmessageC)
	VALUES (@Suserid, @Ruserid, @vcSmessageTitle, @textSmessageC)
	SET @imrid = SCOPE_IDENTITY()
GO

CREATE PROCEDURE messagereceive_Update
	@imrid int,
	@bitWasteMessage bit,
	@bitNew bit
AS
	UPDATE messagereceive SET
		bitWasteMessage = @bitWasteMessage,
		bitNew = @bitNew
	WHERE imrid = @imrid
GO

CREATE TABLE chatlog (
	intchatlog int IDENTITY(1,1) PRIMARY KEY,
	comuserid uniqueidentifier NULL,
	peruserid uniqueidentifier NULL,
	chatcontent text NULL,
	addlogtime datetime NULL DEFAULT (getdate())
)
GO

CREATE PROCEDURE chatlog_ADD
	@intchatlog int OUTPUT,
	@comuserid uniqueidentifier,
	@peruserid uniqueidentifier,
	@chatcontent text
AS
	INSERT INTO chatlog (comuserid, peruserid, chatcontent)
	VALUES (@comuserid, @peruserid, @chatcontent)
	SET @intchatlog = SCOPE_IDENTITY()
GO

-- 在两人的聊天记录后追加 @chatcontent（chatlog_Update2 则整段替换）
CREATE PROCEDURE chatlog_Update
	@comuserid uniqueidentifier,
	@peruserid uniqueidentifier,
	@chatcontent text,
	@addlogtime datetime
AS
	UPDATE chatlog SET
		chatcontent = CAST(ISNULL(chatcontent, '') AS varchar(max)) + CAST(@chatcontent AS varchar(max)),
		addlogtime = @addlogtime
	WHERE comuserid = @comuserid AND peruserid = @peruserid
GO

CREATE PROCEDURE chatlog_Update2
	@comuserid uniqueidentifier,
	@peruserid uniqueidentifier,
	@chatcontent text,
	@addlogtime datetime
AS
	UPDATE chatlog SET
		chatcontent = @chatcontent,
		addlogtime = @addlogtime
	WHERE comuserid = @comuserid AND peruserid = @peruserid
GO

CREATE TABLE perreceiveNotify (
	inotifyid int IDENTITY(1,1) PRIMARY KEY,
	UserId uniqueidentifier NULL,
	FromUserId uniqueidentifier NULL,
	FromJLID int NULL,
	bitjl bit NULL DEFAULT (0),
	textNotify text NULL,
	dateNotify smalldatetime NULL DEFAULT (getdate()),
	bitNew bit NULL DEFAULT (1)
)
GO

-- 编号由 IDENTITY 给出，@inotifyid 不用
CREATE PROCEDURE perreceiveNotify_ADD
	@inotifyid int OUTPUT,
	@UserId uniqueidentifier,
	@FromUserId uniqueidentifier,
	@FromJLID int,
	@textNotify text
AS
	INSERT INTO perreceiveNotify (UserId, FromUserId, FromJLID, textNotify)
	VALUES (@UserId, @FromUserId, @FromJLID, @textNotify)
	SET @inotifyid = SCOPE_IDENTITY()
GO

CREATE PROCEDURE perreceiveNotify_Update
	@inotifyid int,
	@UserId uniqueidentifier,
	@FromUserId uniqueidentifier,
	@FromJLID int,
	@bitjl bit,
	@textNotify text,
	@dateNotify smalldatetime,
	@bitNew bit
AS
	UPDATE perreceiveNotify SET
		UserId = @UserId,
		FromUserId = @FromUserId,
		FromJLID = @FromJLID,
		bitjl = @bitjl,
		textNotify = @textNotify,
		dateNotify = @dateNotify,
		bitNew = @bitNew
	WHERE inotifyid = @inotifyid
GO

CREATE TABLE friendlink (
	flid int IDENTITY(1,1) PRIMARY KEY,
	flwebname varchar(50) NULL,
	flweburl varchar(200) NULL,
	flweblogourl varchar(200) NULL,
	flwebadddate smalldatetime NULL DEFAULT (getdate())
)
GO

CREATE PROCEDURE friendlink_ADD
	@flid int OUTPUT,
	@flwebname varchar(50),
	@flweburl varchar(200),
	@flweblogourl varchar(200)
AS
	INSERT INTO friendlink (flwebname, flweburl, flweblogourl)
	VALUES (@flwebname, @flweburl, @flweblogourl)
	SET @flid = SCOPE_IDENTITY()
GO

CREATE PROCEDURE friendlink_Update
	@flid int,
	@flwebname varchar(50),
	@flweburl varchar(200),
	@flweblogourl varchar(200),
	@flwebadddate smalldatetime
AS
	UPDATE friendlink SET
		flwebname = @flwebname,
		flweburl = @flweburl,
		flweblogourl = @flweblogourl,
		flwebadddate = @flwebadddate
	WHERE flid = @flid
GO

CREATE TABLE tzx (
	tzid int IDENTITY(1,1) PRIMARY KEY,
	tuid uniqueidentifier NULL,
	tzTitle varchar(50) NULL,
	tzContent text NULL,
	tzclassid int NULL,
	tzStartTime smalldatetime NULL DEFAULT (getdate())
)
GO

-- 增加一条资讯，返回其编号
CREATE PROCEDURE pAddZx
	@tuid uniqueidentifier,
	@tzTitle varchar(50),
	@tzclassid int,
	@tzContent text
AS
	INSERT INTO tzx (tuid, tzTitle, tzclassid, tzContent)
	VALUES (@tuid, @tzTitle, @tzclassid, @tzContent)
	RETURN SCOPE_IDENTITY()
GO

CREATE PROCEDURE tzx_Update
	@tzid int,
	@tuid uniqueidentifier,
	@tzTitle varchar(50),
	@tzContent text,
	@tzclassid int,
	@tzStartTime smalldatetime
AS
	UPDATE tzx SET
		tuid = @tuid,
		tzTitle = @tzTitle,
		tzContent = @tzContent,
		tzclassid = @tzclassid,
		tzStartTime = @tzStartTime
	WHERE tzid = @tzid
GO

CREATE PROCEDURE perEdu_GetModel
	@iEduID int
AS
	SELECT * FROM perEdu WHERE iEduID = @iEduID
GO

CREATE PROCEDURE perJobJY_GetModel
	@iJobId int
AS
	SELECT * FROM perJobJY WHERE iJobId = @iJobId
GO

-- 删除已放入废件箱的收件
CREATE PROCEDURE pclearwaste
AS
	DELETE FROM messagereceive WHERE bitWasteMessage = 1
GO

-- 公共数据：第二列为未上传照片时显示的图片（一个空白占位图）
CREATE TABLE common_data (
	common_ID int IDENTITY(1,1) PRIMARY KEY,
	common_img image NULL,
	common_name varchar(50) NULL
)
GO

INSERT INTO common_data (common_img, common_name)
VALUES (0x47494638396101000100800000FFFFFF00000021F90401000000002C00000000010001000002024401003B, 'noPhoto.gif')
GO

-- 统计：每天新增的简历数、每天发布的职位数
CREATE PROCEDURE pReturnperjlalany
AS
	SELECT CONVERT(char(10), dateJLAdd, 120) AS adddate, COUNT(*) AS jlcount
	FROM perjl GROUP BY CONVERT(char(10), dateJLAdd, 120) ORDER BY adddate
GO

CREATE PROCEDURE pReturnpostjlalany
AS
	SELECT CONVERT(char(10), vcPostTime, 120) AS adddate, COUNT(*) AS postcount
	FROM comAddZP GROUP BY CONVERT(char(10), vcPostTime, 120) ORDER BY adddate
GO

-- 人才搜索：每个条件为空（两个位为 0）时不参与筛选；选项值取自 BLL.hashTablev
--   @jlupdate 简历更新天数（JLupdateDate，如 c7），@jlzw 职务类别，@xl 学历（EduClass，如 d3，
--   @checkGXL 为 1 时含更高学历），@jlarea 工作城市，@keyvalues 简历标题或自我评价中的关键字，
--   @workjy 工作年限（gzjy2，如 d2，@checkMoreJy 为 1 时含更多年限），@peryear1/@peryear2 年龄范围，
--   @yynl 语言，@zwcd 职位级别（nowZWclass，0 为不限），@vcPostXZ 工作性质，@vcPostSalary 期望薪金（yxfw，如 d2000-2999）
CREATE PROCEDURE pSearchDSper
	@jlupdate varchar(50) = '',
	@jlzw varchar(100) = '',
	@xl varchar(50) = '',
	@checkGXL bit = 0,
	@jlarea varchar(100) = '',
	@keyvalues varchar(20) = '',
	@workjy varchar(50) = '',
	@checkMoreJy bit = 0,
	@peryear1 varchar(50) = '',
	@peryear2 varchar(50) = '',
	@yynl varchar(20) = '',
	@zwcd varchar(20) = '',
	@vcPostXZ varchar(50) = '',
	@vcPostSalary varchar(20) = ''
AS
	DECLARE @days int, @years int, @edu int, @salaryFrom money, @salaryTo varchar(20)
	SET NOCOUNT ON
	SET @jlupdate = ISNULL(@jlupdate, '')
	SET @jlzw = ISNULL(@jlzw, '')
	SET @xl = ISNULL(@xl, '')
	SET @jlarea = ISNULL(@jlarea, '')
	SET @keyvalues = ISNULL(@keyvalues, '')
	SET @workjy = ISNULL(@workjy, '')
	SET @peryear1 = ISNULL(@peryear1, '')
	SET @peryear2 = ISNULL(@peryear2, '')
	SET @yynl = ISNULL(@yynl, '')
	SET @zwcd = ISNULL(@zwcd, '')
	SET @vcPostXZ = ISNULL(@vcPostXZ, '')
	SET @vcPostSalary = ISNULL(@vcPostSalary, '')
	SET @days = CASE WHEN @jlupdate = '' THEN 0 ELSE CAST(SUBSTRING(@jlupdate, 2, 10) AS int) END
	SET @edu = CASE WHEN @xl = '' THEN 0 ELSE CAST(SUBSTRING(@xl, 2, 10) AS int) END
	SET @years = CASE WHEN @workjy = '' OR SUBSTRING(@workjy, 2, 10) = '不限' THEN -1 ELSE CAST(SUBSTRING(@workjy, 2, 10) AS int) END
	IF @vcPostSalary <> '' AND CHARINDEX('-', @vcPostSalary) > 0
	BEGIN
		SET @salaryFrom = CAST(SUBSTRING(@vcPostSalary, 2, CHARINDEX('-', @vcPostSalary) - 2) AS money)
		SET @salaryTo = SUBSTRING(@vcPostSalary, CHARINDEX('-', @vcPostSalary) + 1, 20)
	END
	SELECT j.*, p.vcPerName, p.chPerSex, p.datePerBir, p.vcEdu, p.vcAddress
	FROM perjl j JOIN perCommonData p ON p.UserId = j.UserId
	WHERE (@days = 0 OR j.dateJLupdate >= DATEADD(day, -@days, GETDATE()))
		AND (@jlzw = '' OR j.vcZWClassId = @jlzw)
		AND (@xl = '' OR p.vcEdu = @xl OR (@checkGXL = 1 AND CAST(SUBSTRING(p.vcEdu, 2, 10) AS int) >= @edu))
		AND (@jlarea = '' OR j.vcCityId = @jlarea)
		AND (@keyvalues = '' OR j.vcJLTitle LIKE '%' + @keyvalues + '%' OR j.textJLPJ LIKE '%' + @keyvalues + '%')
		AND (@years = -1 OR j.iJLJobYear = @years OR (@checkMoreJy = 1 AND j.iJLJobYear >= @years))
		AND (@peryear1 = '' OR DATEDIFF(year, p.datePerBir, GETDATE()) >= CAST(@peryear1 AS int))
		AND (@peryear2 = '' OR DATEDIFF(year, p.datePerBir, GETDATE()) <= CAST(@peryear2 AS int))
		AND (@yynl = '' OR j.vcYY1 = @yynl OR j.vcYY2 = @yynl)
		AND (@zwcd = '' OR @zwcd = '0' OR j.vcJLJobZY = @zwcd)
		AND (@vcPostXZ = '' OR j.vcJLJobXZ = @vcPostXZ)
		AND (@salaryFrom IS NULL OR @salaryFrom = 0 AND @salaryTo = '0'
			OR j.mJLHopeXS >= @salaryFrom AND (@salaryTo = '+' OR j.mJLHopeXS <= CAST(@salaryTo AS money)))
	ORDER BY j.dateJLupdate DESC
GO

-- 职位搜索：每个条件为空时不参与筛选；选项值取自 BLL.hashTablev
--   @vcPostClass 职位类别，@vcPostHYClass 企业行业，@vcPostAddress 工作城市，@vcPostKey 职位名称、描述或企业名称中的关键字，
--   @vcPostTime 发布天数（PerupdateDate，如 c7），@vcComGM 公司规模（CommpanyGM），@vcPostSalary 薪资，@vcPostXZ 职位性质，
--   @vcPostWorkHis 工作经验（gzjy），@vcXLId 学历（EduClass），@vcRoles 发布企业的角色（以逗号分隔，如 企业会员）
CREATE PROCEDURE pSearchDSpost
	@vcPostClass varchar(50) = '',
	@vcPostHYClass varchar(50) = '',
	@vcPostAddress varchar(50) = '',
	@vcPostKey varchar(100) = '',
	@vcPostTime varchar(50) = '',
	@vcComGM varchar(50) = '',
	@vcPostSalary varchar(50) = '',
	@vcPostXZ varchar(50) = '',
	@vcPostWorkHis varchar(50) = '',
	@vcXLId varchar(50) = '',
	@vcRoles varchar(200) = ''
AS
	DECLARE @days int
	SET NOCOUNT ON
	SET @vcPostClass = ISNULL(@vcPostClass, '')
	SET @vcPostHYClass = ISNULL(@vcPostHYClass, '')
	SET @vcPostAddress = ISNULL(@vcPostAddress, '')
	SET @vcPostKey = ISNULL(@vcPostKey, '')
	SET @vcPostTime = ISNULL(@vcPostTime, '')
	SET @vcComGM = ISNULL(@vcComGM, '')
	SET @vcPostSalary = ISNULL(@vcPostSalary, '')
	SET @vcPostXZ = ISNULL(@vcPostXZ, '')
	SET @vcPostWorkHis = ISNULL(@vcPostWorkHis, '')
	SET @vcXLId = ISNULL(@vcXLId, '')
	SET @vcRoles = ISNULL(@vcRoles, '')
	SET @days = CASE WHEN @vcPostTime = '' THEN 0 ELSE CAST(SUBSTRING(@vcPostTime, 2, 10) AS int) END
	SELECT z.*, c.vcComName, c.vcComGM, c.vcHYId
	FROM comAddZP z LEFT JOIN comCommonData c ON c.UserId = z.UserId
	WHERE (@vcPostClass = '' OR z.vcPostClass = @vcPostClass)
		AND (@vcPostHYClass = '' OR c.vcHYId = @vcPostHYClass)
		AND (@vcPostAddress = '' OR z.vcCityId = @vcPostAddress)
		AND (@vcPostKey = '' OR z.vcPostName LIKE '%' + @vcPostKey + '%' OR z.textPostContent LIKE '%' + @vcPostKey + '%'
			OR c.vcComName LIKE '%' + @vcPostKey + '%')
		AND (@days = 0 OR z.vcPostTime >= DATEADD(day, -@days, GETDATE()))
		AND (@vcComGM = '' OR c.vcComGM = @vcComGM)
		AND (@vcPostSalary = '' OR z.vcPostSalary = @vcPostSalary)
		AND (@vcPostXZ = '' OR z.vcPostXZ = @vcPostXZ)
		AND (@vcPostWorkHis = '' OR z.vcPostWorkHis = @vcPostWorkHis)
		AND (@vcXLId = '' OR z.vcXLId = @vcXLId)
		AND (@vcRoles = '' OR z.UserId IN (SELECT ur.UserId FROM aspnet_UsersInRoles ur JOIN aspnet_Roles r ON r.RoleId = ur.RoleId
			WHERE ',' + @vcRoles + ',' LIKE '%,' + r.RoleName + ',%'))
	ORDER BY z.vcPostTime DESC
GO
