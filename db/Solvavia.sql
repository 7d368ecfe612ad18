-- Tables of SolvaviaEntities (SQLite). Dates are ISO text.
CREATE TABLE Live_Portfolio (
    Exchange TEXT,
    Client_id TEXT,
    ISIN TEXT,
    SCRIP_SYMBOL TEXT,
    QUANTITY DECIMAL,
    PRICE_PREMIUM DECIMAL,
    PUR_DATE DATETIME,
    Description TEXT,
    Sell DECIMAL,
    ROW_ID INTEGER PRIMARY KEY AUTOINCREMENT
);
