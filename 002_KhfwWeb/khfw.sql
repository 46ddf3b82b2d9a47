-- 客户服务系统 KhfwWeb 的数据库（MariaDB，表名与列取自代码中的 SQL）
DROP DATABASE IF EXISTS khfw;
CREATE DATABASE khfw CHARACTER SET utf8mb4;
USE khfw;

-- 用户：Gender 0 男 1 女；Type 1 系统管理员 2 普通用户
CREATE TABLE UsersInfo (UserId INT PRIMARY KEY, Name VARCHAR(20), Password VARCHAR(15), Gender INT,
	Address VARCHAR(100), Telephone VARCHAR(20), Type INT);
-- 客户问题记录：RLevel 1..3；RStatus 1 待分配 2 已分配 3 已解决
CREATE TABLE Records (RecordId INT AUTO_INCREMENT PRIMARY KEY, ClientName VARCHAR(50), CPerson VARCHAR(20),
	CTel VARCHAR(20), RLevel INT, RDetails VARCHAR(500), RStatus INT, LogPerson VARCHAR(20), CreateDate DATETIME,
	FinishDate DATETIME, IsResearch INT, Researched INT, Remarks VARCHAR(200));
-- 问题分配给工程师
CREATE TABLE ReDispatch (RecordId INT PRIMARY KEY, Opinion VARCHAR(500), Engineer VARCHAR(20),
	DealWithDate DATETIME, SubmitPerson VARCHAR(20), SubmitDate DATETIME);
-- 工程师的工作记录
CREATE TABLE WorkLogs (LogId INT AUTO_INCREMENT PRIMARY KEY, RecordId INT, StartDate DATETIME, EndDate DATETIME,
	Rway VARCHAR(50), Rplace VARCHAR(100), Rmethod VARCHAR(500), Rlost VARCHAR(200));

-- 初始的系统管理员，用它登录后再添加其他用户
INSERT INTO UsersInfo VALUES (1, 'admin', 'admin', 0, '', '', 1);
